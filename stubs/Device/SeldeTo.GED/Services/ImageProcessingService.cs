// Stand-in phone class for SeldeTo.GED's Android ImageProcessingService (Services/ImageProcessingService.cs):
// the same class, name and namespace, doing its work on this machine with SkiaSharp in place of
// Android.Graphics: the EXIF orientation, decoding at a reduced sample size, rotation, and the JPEG
// writes at falling quality until the file is under the size limit.
using System;
using System.IO;
using System.Threading.Tasks;

using NormeZo.LoggerFacade;
using PCLStorage;
using SkiaSharp;

namespace SeldeTo.GED.Services {
    public class ImageProcessingService: IImageProcessingService {
        private const double A4_HEIGHT_INCHES = 11.7;
        private const double A4_WIDTH_INCHES = 8.27;
        private const double A4_RATIO = A4_WIDTH_INCHES / A4_HEIGHT_INCHES;

        private const float JPEG_COMPRESSION_Q_STEP = 0.05f;
        private const float MIN_JPEG_COMPRESSION_Q = 0.65f;

        private const int DEFAULT_MAX_WIDTH = 2048;
        private const int DEFAULT_MAX_HEIGHT = 2048;

        private static readonly ILogger Logger = Log.ForContext<ImageProcessingService>();

        private int _dpiMax;
        private float _maxJpegCompressionQuality;
        private long _maxFileSize;
        private int _maxWidth;
        private int _maxHeight;
        private string _outputFolderPath;

        public ImageProcessingService() {
        }

        public void Init(int dpiMax, float jpegCompressionQuality, long maxFileSize, int maxWidth, int maxHeight, string outputFolderPath) {
            _dpiMax = dpiMax;
            _maxJpegCompressionQuality = jpegCompressionQuality;
            _maxFileSize = maxFileSize;
            if (maxWidth <= 0) {
                maxWidth = DEFAULT_MAX_WIDTH;
            }
            if (maxHeight <= 0) {
                maxHeight = DEFAULT_MAX_HEIGHT;
            }
            _maxHeight = Math.Min(maxHeight, (int)(_dpiMax * A4_HEIGHT_INCHES));
            _maxWidth = Math.Min((int)(A4_RATIO * _maxHeight), Math.Min(maxWidth, (int)(_dpiMax * A4_WIDTH_INCHES)));

            _outputFolderPath = outputFolderPath;
        }

        public async Task<IFile> Process(IFile srcImageFile) {
            string srcFilePath = srcImageFile.Path;
            string destFilePath = Path.Combine(_outputFolderPath, srcImageFile.Name);
            if (!File.Exists(srcFilePath)) {
                throw new FileNotFoundException("file not found: " + srcFilePath);
            }

            string dir = Path.GetDirectoryName(destFilePath);
            if (!Directory.Exists(dir)) {
                Directory.CreateDirectory(dir);
            }

            int rotationNeeded = GetOrientationDegrees(srcFilePath);
            Logger.Debug("Process: image orientation = {0}", rotationNeeded);

            SKImageInfo bounds;
            // Like the phone's bounds decoding, a file that is no image measures -1 x -1.
            using (SKCodec codec = SKCodec.Create(srcFilePath))
                bounds = codec != null ? codec.Info : new SKImageInfo(-1, -1);
            int maxDim = bounds.Width < bounds.Height ? _maxWidth : _maxHeight;
            if (Math.Abs(maxDim - bounds.Width) < 2)
                return srcImageFile; /* no resize to be done */

            int outOfMemoryErrorRetry = 0;
            int watchDog = 0;
            int inSampleSize = (int)Math.Ceiling(bounds.Width * 1.0f / maxDim);
            do {
                try {
                    using (SKBitmap bitmapRotated = Rotate(Decode(srcFilePath, inSampleSize), rotationNeeded)) {
                        if (bitmapRotated == null)
                            return null;

                        return await SaveToJpeg(bitmapRotated, destFilePath);
                    }
                } catch (OutOfMemoryException) {
                    outOfMemoryErrorRetry++;
                    if (outOfMemoryErrorRetry > 5)
                        throw;
                    inSampleSize *= 2;
                    continue;
                } finally {
                    watchDog++;
                }
            } while (watchDog <= 10);
            return null;
        }

        private async Task<IFile> SaveToJpeg(SKBitmap img, string destFilePath) {
            Logger.Debug("save to jpeg with q={0}", _maxJpegCompressionQuality);

            float quality = _maxJpegCompressionQuality;
            long length = long.MaxValue;
            IFile outputFile = null;
            while (length >= _maxFileSize && quality >= MIN_JPEG_COMPRESSION_Q) {
                using (Stream outputStream = File.Create(destFilePath))
                using (SKData jpeg = img.Encode(SKEncodedImageFormat.Jpeg, (int)(100 * quality)))
                    jpeg.SaveTo(outputStream);

                outputFile = await PCLStorage.FileSystem.Current.GetFileFromPathAsync(destFilePath);
                using (Stream inputStream = await outputFile.OpenAsync(PCLStorage.FileAccess.Read))
                    length = inputStream.Length;
                quality -= JPEG_COMPRESSION_Q_STEP;
            }
            return outputFile;
        }

        /// <summary>
        /// Decodes the file at 1/sampleSize of its size in each dimension, as the phone's decoder
        /// does with InSampleSize; null when the file is no image.
        /// </summary>
        private static SKBitmap Decode(string filePath, int sampleSize) {
            SKBitmap bitmap = SKBitmap.Decode(filePath);
            // Any sampleSize is used as given here, so 3 gives a third of each side, unlike
            // Android's BitmapFactory, which rounds InSampleSize down to a power of 2.
            if (bitmap == null || sampleSize <= 1)
                return bitmap;
            using (bitmap)
                return bitmap.Resize(new SKImageInfo(Math.Max(1, bitmap.Width / sampleSize), Math.Max(1, bitmap.Height / sampleSize)), new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.Linear));
        }

        private static SKBitmap Rotate(SKBitmap image, int degrees) {
            if (image == null || degrees == 0)
                return image;
            bool swap = degrees == 90 || degrees == 270;
            SKBitmap rotatedImage = new SKBitmap(swap ? image.Height : image.Width, swap ? image.Width : image.Height);
            using (image)
            using (SKCanvas canvas = new SKCanvas(rotatedImage)) {
                canvas.Translate(rotatedImage.Width / 2f, rotatedImage.Height / 2f);
                canvas.RotateDegrees(degrees);
                canvas.Translate(-image.Width / 2f, -image.Height / 2f);
                canvas.DrawBitmap(image, 0, 0);
            }
            return rotatedImage;
        }

        private static int GetOrientationDegrees(string filePath) {
            try {
                using (SKCodec codec = SKCodec.Create(filePath)) {
                    switch (codec.EncodedOrigin) {
                        case SKEncodedOrigin.RightTop:
                            return 90;
                        case SKEncodedOrigin.BottomRight:
                            return 180;
                        case SKEncodedOrigin.LeftBottom:
                            return 270;
                        default:
                            return 0;
                    }
                }
            } catch (Exception) {
                return 0;
            }
        }
    }
}

/*
 * Shrinks and re-encodes a picture file for A4-style output. Init caps width and height from a DPI
 * and the A4 proportions. Process reads the source's size, decodes it at a reduced power-of-two
 * sample size, turns it upright from its Exif orientation and hands it to SaveToJpeg. SaveToJpeg
 * rewrites the destination JPEG at falling quality until it fits the byte limit. Init must run
 * first, since Process and SaveToJpeg read only the fields it sets.
 */
using System;
using System.IO;
using System.Threading.Tasks;

using Android.Graphics;
using NormeZo.LoggerFacade;
using PCLStorage;
using SeldeTo.GED.Services.Extensions;
using Android.Media;

namespace SeldeTo.GED.Services {
    public class ImageProcessingService: IImageProcessingService {
        private const double A4_HEIGHT_INCHES = 11.7;
        private const double A4_WIDTH_INCHES = 8.27;
        /// <summary>
        /// Width over height of an A4 page, about 0.707; multiplying a height by it gives the
        /// matching portrait width.
        /// </summary>
        private const double A4_RATIO = A4_WIDTH_INCHES / A4_HEIGHT_INCHES;

        private const float JPEG_COMPRESSION_Q_STEP = 0.05f;
        /// <summary>
        /// Lowest quality SaveToJpeg will try; once q drops below it, the last file written is kept
        /// even if it is still too large.
        /// </summary>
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
            // Example with dpiMax 300 and default limits: height is min(2048, 3510) = 2048 and
            // width is min(0.707 × 2048 → 1447, 2048, 2481) = 1447, so the width also follows the
            // A4 proportion of the chosen height.
            _maxHeight = Math.Min(maxHeight, (int)(_dpiMax * A4_HEIGHT_INCHES));
            _maxWidth = Math.Min((int)(A4_RATIO * _maxHeight), Math.Min(maxWidth, (int)(_dpiMax * A4_WIDTH_INCHES)));

            _outputFolderPath = outputFolderPath;
        }

        /// <remarks>
        /// http://forums.xamarin.com/discussion/23761/how-to-resize-a-bitmap-programatically/3#latest
        /// </remarks> 
        /// <returns>resized image file</returns>
        public async Task<IFile> Process(IFile srcImageFile) {
            string srcFilePath = srcImageFile.Path;
            string destFilePath = Path.Combine(_outputFolderPath, srcImageFile.Name);
            if (!File.Exists(srcFilePath)) {
                throw new FileNotFoundException("file not found: " + srcFilePath);
            }

            string dir = Path.GetDirectoryName(destFilePath);
            if(!Directory.Exists(dir)) {
                Directory.CreateDirectory(dir);
            }

            int rotationNeeded = GetOrientationDegrees(srcFilePath);
            Logger.Debug("Process: image orientation = {0}", rotationNeeded);
            //images taken with the camera may have rotation interpreted by the system camera app
            //use Exif to determine the proper rotation

            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };
            // With InJustDecodeBounds set, only OutWidth and OutHeight are filled; no pixels are
            // loaded.
            BitmapFactory.DecodeFile(srcFilePath, options);
            // Portrait sources are measured against the width cap, others against the height cap,
            // and the chosen cap is compared with the source width; if they are within a pixel,
            // the source file is returned as is and nothing is written.
            int maxDim = options.OutWidth < options.OutHeight ? _maxWidth : _maxHeight;
            if (Math.Abs(maxDim - options.OutWidth) < 2)
                return srcImageFile; /* no resize to be done */

            int outOfMemoryErrorRetry = 0;
            int watchDog = 0;
            // Decoding at a reduced sample size keeps memory low. Example: width 4000 against 1447
            // gives 3, rounded up to the power of two 4 that the decoder honours.
            int sampleRatio = (int)Math.Ceiling(options.OutWidth * 1.0f / maxDim); //optimize memory
            int inSampleSize = 1;
            while (inSampleSize < sampleRatio)
                inSampleSize *= 2;
            do {
                try {
                    options.InSampleSize = inSampleSize; 
                    options.InJustDecodeBounds = false;
                    // The bitmap is only subsampled by a power of two, not scaled to the cap, so
                    // it usually ends up narrower than maxDim; using disposes it once the JPEG is
                    // written.
                    using (Bitmap bitmapRotated = BitmapFactory.DecodeFile(srcFilePath, options).Rotate(rotationNeeded))
                    {
                        // When decoding yields no bitmap and no rotation applies, Process returns
                        // null.
                        if(bitmapRotated == null)
                            return null;

                        IFile outputFile = await SaveToJpeg(bitmapRotated, destFilePath);
                        return outputFile;
                    }
                } catch(Java.Lang.OutOfMemoryError) {
                    // Each out-of-memory error doubles the sample size and tries again; the sixth
                    // one is rethrown.
                    outOfMemoryErrorRetry++;
                    if(outOfMemoryErrorRetry > 5)
                        throw;
                    inSampleSize *= 2;
                    continue;
                } finally {
                    // Counted in finally so every pass, whether returning or retrying, advances
                    // it; it caps the loop at eleven passes, after which null is returned.
                    watchDog++;
                }
            } while(watchDog <= 10);
            return null;
        }

        private async Task<IFile> SaveToJpeg(Bitmap img, string destFilePath) {
            Logger.Debug("save to jpeg with q={0}", _maxJpegCompressionQuality);
            
            float q = _maxJpegCompressionQuality;
            long length = long.MaxValue;
            IFile outputFile = null;
            // Each pass overwrites destFilePath, so only the last attempt remains; for example,
            // from 0.8 it writes at 80, then 75, then 70 and so on until the file is under
            // _maxFileSize. If the starting quality is already below the minimum, nothing is
            // written and null is returned.
            while(length >= _maxFileSize && q >= MIN_JPEG_COMPRESSION_Q) {
                using(Stream outputStream = File.Create(destFilePath))
                    img.Compress(Bitmap.CompressFormat.Jpeg, (int)(100 * q), outputStream);

                outputFile = await PCLStorage.FileSystem.Current.GetFileFromPathAsync(destFilePath);
                long length3 = await GetFileSize(outputFile);

                length = length3;
                q -= JPEG_COMPRESSION_Q_STEP;
            }
            return outputFile;
        }

        private static int GetOrientationDegrees(string filePath) {
            try {
                ExifInterface exif = new ExifInterface(filePath);
                // Orientations other than the three plain rotations, such as mirrored ones, fall
                // to 0, as does any error reading the Exif data.
                Orientation orientation = (Orientation)exif.GetAttributeInt(ExifInterface.TagOrientation, (int)Orientation.Normal);
                switch(orientation) {
                    case Orientation.Rotate90:
                        return 90;
                    case Orientation.Rotate180:
                        return 180;
                    case Orientation.Rotate270:
                        return 270;
                    default:
                        return 0;
                }
            } catch(Exception) {
                return 0;
            }
        }

        private static async Task<long> GetFileSize(IFile file) {
            // Opens the written file for reading and reports its stream length as the byte size.
            using(Stream outputStream = await file.OpenAsync(PCLStorage.FileAccess.Read))
                return outputStream.Length;
        }

    }
}

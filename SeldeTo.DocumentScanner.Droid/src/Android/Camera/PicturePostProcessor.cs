/*
 * Rewrites a photo on disk so its pixels are upright and its EXIF orientation reads Normal. The
 * constructor opens the file's EXIF data once. FixRotationAsync asks GetRotation for the recorded
 * angle; if there is one, it decodes the file, rotates the bitmap, overwrites the same path with a
 * new JPEG and then resets the tag. The instance owns the EXIF reader, so it must be disposed, and
 * FixRotationAsync relies on that reader still being open.
 */
using System;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Media;
using Android.Runtime;
using Java.Lang;
using NormeZo.LoggerFacade;
using Environment = Android.OS.Environment;
using File = System.IO.File;
using FileAccess = System.IO.FileAccess;
using FileMode = System.IO.FileMode;
using PixelFormat = Android.Graphics.PixelFormat;

namespace SeldeTo.DocumentScanner.Android.Camera
{
    public class PicturePostProcessor : IDisposable
    {
        private static readonly ILogger _logger = Log.ForContext<PicturePostProcessor>();

        private readonly string _filePath;
        private readonly ExifInterface _exif;

        private bool _disposed;

        public PicturePostProcessor(string filePath)
        {
            _filePath = filePath;
            _exif = new ExifInterface(filePath);
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>Called when disposable pattern executes.</summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls harmless, because the EXIF reader is released
            // only on the first call.
            if (!_disposed)
            {
                _disposed = true;

                if (disposing)
                {
                    _exif.Dispose();
                }
            }
        }

        /// <summary>Fixes file rotation according to exif attribute.</summary>
        public Task<bool> FixRotationAsync()
        {
            // Returns false without starting background work. So false means either that there was
            // nothing to fix or that fixing was impossible.
            if (string.IsNullOrWhiteSpace(_filePath) || _exif == null)
            {
                return Task.FromResult(false);
            }

            // Decoding, rotating and encoding a full-size photo run on the thread pool. Any
            // exception inside is logged and returned as false.
            return Task.Run(() =>
            {
                try
                {
                    int rotation = GetRotation();
                    // A result of 0 covers a Normal tag, a missing tag and any flipped or
                    // transposed value, because GetRotation recognises only the three plain
                    // rotations.
                    if (rotation == 0)
                    {
                        _logger.Debug("Original image not rotated.");
                        return false;
                    }

                    using (var originalBitmap = BitmapFactory.DecodeFile(_filePath))
                    {
                        if (originalBitmap == null)
                        {
                            _logger.Warn("Original image not loaded.");
                            return false;
                        }

                        var matrix = new Matrix();
                        // With Rotate90, a 3000×4000 bitmap comes out 4000×3000, since
                        // CreateBitmap sizes its result to the rotated bounds.
                        matrix.PostRotate(rotation);

                        using (var rotatedBitmap = Bitmap.CreateBitmap(
                            originalBitmap, 0, 0, originalBitmap.Width, originalBitmap.Height, matrix, true))
                        {
                            // FileMode.Create truncates the source file, so its pixels must
                            // already be decoded into originalBitmap at this point. Quality 100
                            // keeps re-encoding loss small.
                            using (var @out = File.Open(_filePath, FileMode.Create, FileAccess.ReadWrite))
                            {
                                rotatedBitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, @out);
                                @out.Close();
                            }

                            rotatedBitmap.Recycle();
                        }

                        // The tag is reset only after the upright pixels are written, so readers
                        // that honour EXIF do not turn the image a second time.
                        _exif.SetAttribute("Orientation", Integer.ToString((int)Orientation.Normal));
                        _exif.SaveAttributes();

                        originalBitmap.Recycle();
                    }

                    return true;
                }
                catch(System.Exception exception)
                {
                    _logger.Error("Failed to fix image rotation.", exception);
                    return false;
                }
            });
        }

        /// <summary>
        /// Maps the tag to degrees: Rotate90 gives 90, Rotate180 gives 180 and Rotate270 gives 270.
        /// Any other value, the default 0 for a missing tag, or a read failure gives 0.
        /// </summary>
        private int GetRotation()
        {
            try
            {
                var orientation = _exif.GetAttributeInt(ExifInterface.TagOrientation, 0);
                switch ((Orientation)orientation)
                {
                    case Orientation.Rotate90:
                        return 90;
                    case Orientation.Rotate180:
                        return 180;
                    case Orientation.Rotate270:
                        return 270;
                }
            }
            catch(System.Exception exception)
            {
                _logger.Error("Failed to retrieve Exif orientation for image.", exception);
            }

            return 0;
        }
    }
}

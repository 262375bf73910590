/*
 * Bitmap helpers that scale an image to a target width while keeping its aspect ratio, and that
 * rotate it; both return the input unchanged when no change is needed.
 */
using Android.Graphics;
using System;
using static System.Net.Mime.MediaTypeNames;

namespace prinevio.Droid.Sources.Extension
{
	public static class BitmapExtensions
	{
		public static Bitmap ResizeToWidth(this Bitmap srcImg, int width)
		{
			// Widths within one pixel count as equal, so resizing a 1079-pixel image to 1080
			// returns srcImg itself.
			if (Math.Abs(width - srcImg.Width) < 2)
				return srcImg;

			float scaleFactor = width / (float)srcImg.Width;
			int height = (int)(srcImg.Height * scaleFactor);
			return Bitmap.CreateScaledBitmap(srcImg, width, height, true);
		}

        public static Bitmap Rotate(this Bitmap image, int degrees)
        {   
			if (degrees == 0)
				return image;

            Matrix matrix = new Matrix();
            matrix.PostRotate(degrees);
            return Bitmap.CreateBitmap(image, 0, 0, image.Width, image.Height, matrix, true);
        }
	}
}

// Stand-in phone class for SeldeTo.DocumentScanner.Droid's NativeDocumentProcessing (Android/Services/Processing/NativeDocumentProcessing.cs),
// which the document scanner module asks the DependencyService for: the same class, name and
// namespace. On the phone, Emgu.CV looks for the document's edges, crops and straightens it, then turns
// it into dark text on white. Emgu.CV is not here: the stand-in finds no edges, so the picture stays
// uncropped (IsCropped false, no error, as on the phone when no contour is found), and with SkiaSharp
// it turns the picture to grey levels, inverted when it is mostly dark, written as a JPEG to the path.
using System;
using System.IO;
using PCLStorage;
using SeldeTo.DocumentScanner.Services.Processing;
using SkiaSharp;
using Xamarin.Forms;

[assembly: Dependency(typeof(SeldeTo.DocumentScanner.Android.Services.Processing.NativeDocumentProcessing))]

namespace SeldeTo.DocumentScanner.Android.Services.Processing
{
	public class NativeDocumentProcessing : INativeDocumentProcessing
	{
		public NativeDocumentProcessingResult Process(IFile img, string path)
		{
			using (var picture = SKBitmap.Decode(img.Path))
			using (var grey = new SKBitmap(picture.Width, picture.Height, SKColorType.Gray8, SKAlphaType.Opaque))
			{
				var colors = picture.Pixels;
				var levels = new byte[colors.Length];
				long sum = 0;
				for (int i = 0; i < colors.Length; i++)
				{
					levels[i] = (byte)(0.299 * colors[i].Red + 0.587 * colors[i].Green + 0.114 * colors[i].Blue);
					sum += levels[i];
				}

				// A mostly dark picture is inverted so the paper is light and the text dark.
				if (sum < 127L * levels.Length)
				{
					for (int i = 0; i < levels.Length; i++)
						levels[i] = (byte)(255 - levels[i]);
				}

				System.Runtime.InteropServices.Marshal.Copy(levels, 0, grey.GetPixels(), levels.Length);
				using (var jpeg = grey.Encode(SKEncodedImageFormat.Jpeg, 100))
				using (var output = File.Create(path))
					jpeg.SaveTo(output);
			}

			return new NativeDocumentProcessingResult(path, false, null);
		}
	}
}

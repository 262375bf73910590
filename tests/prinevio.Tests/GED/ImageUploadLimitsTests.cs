using System;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using SeldeTo.GED.Abstractions;
using SeldeTo.GED.Autofac;
using SkiaSharp;
using Xunit;

namespace prinevio.Tests.GED
{
	/// <summary>
	/// A photo for upload goes through the GED module's image processing, with the app's limits.
	/// </summary>
	public class ImageUploadLimitsTests : IDisposable
	{
		readonly string _folder = Path.Combine(Path.GetTempPath(), "ged-" + Guid.NewGuid());

		public ImageUploadLimitsTests() => Directory.CreateDirectory(_folder);

		public void Dispose() => Directory.Delete(_folder, true);

		[Fact]
		public async Task APhotoOverTheSizeLimitIsSentAsAJpegUnderIt()
		{
			var photo = Photo(Path.Combine(_folder, "photo.png"), 3000, 4000);
			Assert.True(new FileInfo(photo).Length > 1000 * 1000);

			var builder = new ContainerBuilder();
			builder.RegisterModule(new GEDModule { OutputFolderPath = Path.Combine(_folder, "images") });
			var file = await builder.Build().Resolve<IUploadImageProcessingService>().ProcessImage(photo);

			Assert.Equal("image/jpeg", file.MimeType);
			Assert.True(file.Size < 1000 * 1000, $"{file.Size} bytes");
			using (var codec = SKCodec.Create(file.Path))
				Assert.Equal(SKEncodedImageFormat.Jpeg, codec.EncodedFormat);
		}

		/// <summary>
		/// A grainy picture, as a camera takes one.
		/// </summary>
		static string Photo(string path, int width, int height)
		{
			var random = new Random(1);
			using (var bitmap = new SKBitmap(width, height))
			{
				var pixels = new SKColor[width * height];
				for (int i = 0; i < pixels.Length; i++)
				{
					var level = (byte)(64 + (i % width) / 40 + random.Next(112));
					pixels[i] = new SKColor(level, (byte)(level - 20), (byte)(level - 40));
				}
				bitmap.Pixels = pixels;
				using (var png = bitmap.Encode(SKEncodedImageFormat.Png, 100))
				using (var output = File.Create(path))
					png.SaveTo(output);
			}
			return path;
		}
	}
}

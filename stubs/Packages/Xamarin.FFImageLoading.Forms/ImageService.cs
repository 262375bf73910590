// Stand-in for FFImageLoading.ImageService (Xamarin.FFImageLoading): the image loader's entry point,
// with the one call the project makes: describing an image embedded in an assembly.
using System.Reflection;
using FFImageLoading.Work;

namespace FFImageLoading
{
	public class ImageService
	{
		public static ImageService Instance { get; } = new ImageService();

		// The image is named by its manifest resource name in resourceAssembly; its Path is the
		// "resource://" form the image views take as Source.
		public TaskParameter LoadEmbeddedResource(string resourceUri, Assembly resourceAssembly) =>
			new TaskParameter("resource://" + resourceUri, resourceAssembly);
	}
}

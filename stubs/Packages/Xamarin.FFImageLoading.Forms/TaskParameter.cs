// Stand-in for FFImageLoading.Work.TaskParameter and IDataResolver (Xamarin.FFImageLoading): what to
// load (path and assembly of an embedded image) and the decoder its data goes through.
using System.Reflection;

namespace FFImageLoading.Work
{
	public interface IDataResolver
	{
	}

	public class TaskParameter
	{
		public TaskParameter(string path, Assembly assembly)
		{
			Path = path;
			Assembly = assembly;
		}

		public string Path { get; }

		public Assembly Assembly { get; }

		public IDataResolver CustomDataResolver { get; private set; }

		public TaskParameter WithCustomDataResolver(IDataResolver resolver)
		{
			CustomDataResolver = resolver;
			return this;
		}
	}
}

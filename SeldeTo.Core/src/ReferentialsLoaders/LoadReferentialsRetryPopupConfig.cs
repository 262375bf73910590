/*
 * Holds an immutable title and message pair for a retry popup, both set once at construction.
 */
using Xamarin.Forms;

namespace SeldeTo.Core.ReferentialsLoaders
{
	public class LoadReferentialsRetryPopupConfig
	{
		public LoadReferentialsRetryPopupConfig(string title, string message)
		{
			Title = title;
			Message = message;
		}

		public string Title { get; private set; }
		public string Message { get; private set; }
	}
}

/*
 * Holds the title text for a loading popup, fixed when the object is constructed.
 */
using Xamarin.Forms;

namespace SeldeTo.Core.ReferentialsLoaders
{
	public class LoadReferentialsLoadingPopupConfig
	{
		public LoadReferentialsLoadingPopupConfig(string title)
		{
			Title = title;
		}

		public string Title { get; private set; }
	}
}

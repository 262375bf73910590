/*
 * Popup animation steps, each given the content view and the page; only Appearing and Disappearing
 * can be awaited.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component.PopupPages.Animations
{
	public interface IPageAnimation
	{
		void Preparing(View content, Page page);

		Task Appearing(View content, Page page);

		Task Disappearing(View content, Page page);

		void Disposing(View content, Page page);
	}
}

/*
 * Shows or dismisses a popup page, animated unless the caller passes false.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Pages.Component.PopupPages
{
	public interface IPopupPageService
	{
		Task Show(IPopupPage popupPage, bool animated = true);

		Task Dismiss(IPopupPage popupPage, bool animated = true);
	}
}

/*
 * Platform layer that adds and removes popup pages and reports whether system animations are
 * enabled.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Pages.Component.PopupPages
{
	public interface IPopupPlatform
	{
		bool IsSystemAnimationEnabled { get; }

		Task Add(IPopupPage popupPage);

		Task Remove(IPopupPage popupPage);
	}
}

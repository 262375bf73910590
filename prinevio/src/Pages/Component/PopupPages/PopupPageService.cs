/*
 * Shows and dismisses popups through the platform, wrapping the add and remove with the popup's
 * animation steps only when both the caller and the platform allow animation. On show, preparation
 * runs before the add and the appearing animation after it. On dismiss, the disappearing animation
 * runs before the removal and the disposing step after it.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Pages.Component.PopupPages
{
    public class PopupPageService : IPopupPageService
    {
        private readonly IPopupPlatform _platform;

        public PopupPageService(IPopupPlatform platform)
        {
            _platform = platform;
        }

        public async Task Show(IPopupPage popupPage, bool animated = true)
        {
            if (CanBeAnimated(animated))
            {
                popupPage.PreparingAnimation();
                await _platform.Add(popupPage);
                await popupPage.AppearingAnimation();
            }
            else
            {
                await _platform.Add(popupPage);
            }
        }

        public async Task Dismiss(IPopupPage popupPage, bool animated = true)
        {
            if (CanBeAnimated(animated))
            {
                await popupPage.DisappearingAnimation();
                await _platform.Remove(popupPage);
                popupPage.DisposingAnimation();
            }
            else
            {
                await _platform.Remove(popupPage);
            }
        }

        private bool CanBeAnimated(bool animated)
        {
            return animated && _platform.IsSystemAnimationEnabled;
        }
    }
}

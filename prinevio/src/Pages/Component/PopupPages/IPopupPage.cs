/*
 * Popup page contract: the Xamarin page itself plus four animation steps, as a disposable
 * multi-page, with awaitable appearing and disappearing steps.
 */
using System;
using System.Threading.Tasks;
using NormeZo.Forms.Extras.Navigations.MultiNavigation;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component.PopupPages
{
    public interface IPopupPage : IMultiPage, IDisposable
    {
        Page Page { get; }

        void PreparingAnimation();

        Task AppearingAnimation();

        Task DisappearingAnimation();

        void DisposingAnimation();
    }
}

/*
 * Sits before another back-button handler and gives a displayed popup page first claim on the
 * Android back button. While a popup page shows, the popup manager may consume the press itself;
 * otherwise the popup goes back through a command. Only when no popup page is displaying is the
 * wrapped handler asked.
 */
using System.Windows.Input;
using SeldeTo.Core.Component.Navigation;
using SeldeTo.Core.Services.LifeCycle.Pages;
using prinevio.Sources.Pages.Component.PopupPages;
using NormeZo.Utils.Commands;
using Xamarin.Forms;

namespace prinevio.Sources.Services.Navigation.PopupPages
{
    public class PopupPageAndroidBackButtonManager : IAndroidBackButtonManager
    {
        private readonly IAndroidBackButtonManager _delegate;
        private readonly IPopupPageManager _popupPageManager;
        private ICommand _popupGoBackCommand;

        public PopupPageAndroidBackButtonManager(IAndroidBackButtonManager androidBackButtonManager, IPopupPageManager popupPageManager)
        {
            _delegate = androidBackButtonManager;
            _popupPageManager = popupPageManager;
        }


        /// <summary>
        /// Created on first use and then reused for every later press.
        /// </summary>
        ICommand PopupGoBackCommand =>
            _popupGoBackCommand = _popupGoBackCommand ?? new ExclusiveCommand(() => _popupPageManager.GoBack(), "default");


        public bool OnBackButtonPressed(Page page, IPePageViewModel pageViewModel)
        {
            if (_popupPageManager.IsDisplaying)
            {
                var consumed = _popupPageManager.OnBackButtonPressed();
                if (!consumed) PopupGoBackCommand.Execute(default);
                // True whether or not the popup consumed the press, so the wrapped handler never
                // sees a press that arrives while a popup page shows.
                return true;
            }

            return _delegate.OnBackButtonPressed(page, pageViewModel);
        }
    }
}

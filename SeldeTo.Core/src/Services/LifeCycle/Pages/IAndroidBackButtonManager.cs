/*
 * Handles a back-button press for a page together with its page view model and returns a boolean.
 */
using SeldeTo.Core.Component.Navigation;
using Xamarin.Forms;

namespace SeldeTo.Core.Services.LifeCycle.Pages
{
    public interface IAndroidBackButtonManager
    {
        bool OnBackButtonPressed(Page page, IPePageViewModel pageViewModel);
    }
}

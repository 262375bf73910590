/*
 * Page delegate contract: Android back-button handling and listener removal on dispose.
 */
namespace SeldeTo.Core.Component.Navigation.Page
{
    public interface IPePageDelegate
    {
        bool OnAndroidBackButtonPressed();
        void RemoveListenersOnDispose();
    }
}

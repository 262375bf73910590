/*
 * Declares a delegate taking one bool flag, and a page view model contract that adds tab appearing
 * and disappearing hooks.
 */
using SeldeTo.Core.Component.Navigation.Page.TabPage.Enum;
using NormeZo.Commons.Components;
using System.ComponentModel;

namespace SeldeTo.Core.Component.Navigation.Page.TabPage {
    public delegate void AnimationAuthorizationChangedEventHandler (bool isAuthorized);

    public interface IPeTabPageViewModel : IPePageViewModel {
        void OnTabAppearing ();
        void OnTabDisappearing ();
    }
}

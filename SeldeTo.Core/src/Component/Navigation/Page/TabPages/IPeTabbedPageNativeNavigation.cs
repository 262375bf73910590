/*
 * Tab appearing and disappearing callbacks; the neighbouring tab type parameters default to null.
 */
using System;

namespace SeldeTo.Core.Component.Navigation.Page.TabPages
{
    public interface IPeTabbedPageNativeNavigation
    {
        void OnTabWillAppearing(Type previousTabType = null);
        void OnTabWillDisappearing(Type nextTabType = null);
    }
}

/*
 * Tab appear and disappear callbacks, each optionally given the other tab's type.
 */
using System;

namespace SeldeTo.Core.Component.Navigation.Page.TabPages
{
    public interface IPeTabbedPageCrossNavigation
    {
        void OnTabAppearing(Type previousTabType = null);
        void OnTabDisappearing(Type nextTabType = null);
    }
}

/*
 * Tabbed page contract that also reports a state and raises property change notifications.
 */
using NormeZo.Commons.Components;
using SeldeTo.Core.Component.Navigation.Page.TabPage.Enum;
using System.ComponentModel;

namespace SeldeTo.Core.Component.Navigation.Page.TabPage {
    public interface ITabbedPageWithStates : ITabbedPage, INotifyPropertyChanged {
        TabbedPageStates TabbedPageState {
            get;
        }
    }
}

/*
 * Two states for a tabbed page: initial or modified.
 */
namespace SeldeTo.Core.Component.Navigation.Page.TabPage.Enum {
    public enum TabbedPageStates {
        Initial,
        Modified
    }
}

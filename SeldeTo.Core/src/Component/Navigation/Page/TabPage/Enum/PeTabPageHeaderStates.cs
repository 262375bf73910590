/*
 * Four header states: two resting states and two transitions between them.
 */
namespace SeldeTo.Core.Component.Navigation.Page.TabPage.Enum {
    public enum PeTabPageHeaderStates {
        Expanded,
        Collapsed,
        Expanding,
        Collapsing
    }
}

/*
 * Four lifecycle states for a tab page, including a first appearance.
 */
namespace SeldeTo.Core.Component.Navigation.Page.TabPage {
    public enum TabPageState {
        AppearFirst,
        Appear,
        Select,
        Disappear
    }
}

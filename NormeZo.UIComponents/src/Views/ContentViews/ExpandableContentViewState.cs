/*
 * The two states of an expandable content view: collapsed or expanded.
 */
namespace NormeZo.UIComponents.Views.ContentViews
{
    public enum ExpandableContentViewState
    {
        Collapsed,
        Expanded
    }
}

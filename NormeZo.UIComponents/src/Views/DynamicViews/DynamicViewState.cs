/*
 * Lifecycle stages of a dynamic view, from waiting to display through dismissed.
 */
namespace NormeZo.UIComponents.Views.DynamicViews
{
    public enum DynamicViewState
    {
        WaitingToDisplay,
        WillBeDisplayed,
        Displaying,
        Displayed,
        Dismissing,
        Dismissed
    }
}

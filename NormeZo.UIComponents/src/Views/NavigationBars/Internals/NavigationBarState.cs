/*
 * Internal navigation bar header layouts: minimum and large title, no title, or scrolling title.
 */
namespace NormeZo.UIComponents.Views.NavigationBars.Internals
{
    internal enum NavigationBarState
    {
        MinimumAndLargeTitleHeaders,
        NoTitleHeader,
        ScrollingTitleHeader
    }
}

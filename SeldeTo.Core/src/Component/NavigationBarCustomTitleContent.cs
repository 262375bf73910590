namespace SeldeTo.Core.Component
{
    /// <summary>
    /// Navigation bar whose centre column is filled by the page through ContentViews.
    /// </summary>
    public class NavigationBarCustomTitleContent : InternalNavigationBarCustomTitleContent
    {
    }
}

using Xamarin.Forms;

namespace SeldeTo.Core.Component {
    /// <summary>
    /// Controls whether the exit layout sits under or over the navigation bar.
    /// </summary>
    public enum NavigationExitLayout {
        /// Navigation bar is on-top of the exit layout
        /// <remarks>NavigationBar is hidden on the next page</remarks>
        ON_TOP_OF_NAVIGATION,

        /// Exit layout is on-top of the navigation bar
        OVER_NAVIGATION
    }
}

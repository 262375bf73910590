/*
 * A Xamarin.Forms navigation page that stores a swipe-to-go-back flag; both constructors pass
 * straight to NavigationPage.
 */
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Navigation.Page
{
    public class PeNavigationPage : NavigationPage
    {
        public bool IsSwipeToGoBackEnabled { set; get; }

        public PeNavigationPage()
        {
        }

        public PeNavigationPage(Xamarin.Forms.Page root) : base(root)
        {
        }
    }
}

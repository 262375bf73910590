/*
 * A content page that adds nothing, passing its view model to PeContentPage.
 */
namespace SeldeTo.Core.Component.Navigation.Page
{
    public class FullscreenPage : PeContentPage
    {
		public FullscreenPage(IPePageViewModel context) : base(context)
		{

		}
	}
}

/*
 * A content page subtype that only forwards its view model to the base page constructor.
 */
namespace SeldeTo.Core.Component.Navigation.Page
{
    public class KeyboardAwareContentPage : PeContentPage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public KeyboardAwareContentPage(IPePageViewModel context) : base(context)
        {
        }
    }
}

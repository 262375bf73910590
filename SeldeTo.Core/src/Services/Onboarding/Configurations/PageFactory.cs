/*
 * Builds a new root page of type TPage through its parameterless constructor on every
 * BuildRootPage call, exposed through IPageFactory.
 */
using SeldeTo.Core.Services.Onboarding.Configurations;
using Xamarin.Forms;
using SeldeTo.Core.Services.Onboarding.Exceptions;

namespace SeldeTo.Core.Services.Onboarding.Configurations
{
    public class PageFactory<TPage> : IPageFactory where TPage : Page, new ()
    {
        public PageFactory()
        {
        }

        public Page BuildRootPage()
        {
            return new TPage();
        }
    }
}

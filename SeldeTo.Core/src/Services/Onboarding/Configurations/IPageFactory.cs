/*
 * Builds a Xamarin.Forms page to serve as a root page.
 */
using Xamarin.Forms;

namespace SeldeTo.Core.Services.Onboarding.Configurations
{
	public interface IPageFactory
	{
		Page BuildRootPage();
	}
}

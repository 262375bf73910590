/*
 * Base for the app's page view models, adding a user property.
 */
using prinevio.Sources.Model.User;
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages
{
    public interface IPeViewModelBase : IPePageViewModel
    {
        IPeUser User { get; }
    }
}

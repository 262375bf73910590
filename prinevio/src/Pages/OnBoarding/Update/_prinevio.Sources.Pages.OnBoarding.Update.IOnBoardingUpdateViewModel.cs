/*
 * Contract for the update onboarding view model: one message and the command that ends onboarding.
 */
using SeldeTo.Core.Component.Navigation;
using System.Windows.Input;

namespace prinevio.Sources.Pages.OnBoarding.Update
{
    public interface IOnBoardingUpdateViewModel : IPeViewModelBase, IPePageViewModel
    {
        string Message { get; }
        ICommand EndOnBoardingCommand { get; }

    }
}

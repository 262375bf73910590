/*
 * Non-generic page view model whose GoBackCommand calls GoBack on the core navigation service. The
 * command is built on first read and reused afterwards.
 */
using System.Windows.Input;
using GalaSoft.MvvmLight;
using SeldeTo.Core.Commands;
using SeldeTo.Core.Services.Navigation;

namespace SeldeTo.Core.Component.Navigation
{
    /// <summary>
    /// Page view model navigating with the core navigation service (IPeNavigationService).
    /// </summary>
    public class PePageViewModel : ViewModelBase, IPePageViewModel
    {
        private ExclusiveRelayCommand _goBackCommand;

        public PePageViewModel(IPeNavigationService navigationService)
        {
            NavigationService = navigationService;
        }

        public IPeNavigationService NavigationService { get; }

        /// <summary>
        /// The explicit IPePageViewModel member forwards to this property, so an override here also
        /// changes what the page runs on the back button.
        /// </summary>
        public virtual ExclusiveRelayCommand GoBackCommand => _goBackCommand ?? (_goBackCommand = new ExclusiveRelayCommand(() => NavigationService.GoBack()));

        ICommand IPePageViewModel.GoBackCommand => GoBackCommand;

        public virtual void OnAppearing()
        {
        }

        public virtual void OnDisappearing()
        {
        }
    }
}

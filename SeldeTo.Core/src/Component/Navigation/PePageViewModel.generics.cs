using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.Utils.Commands;

namespace SeldeTo.Core.Component.Navigation
{
    /// <summary>
    /// Base page view model: holds the navigation service the page navigates with, goes back on
    /// GoBackCommand and receives the page's appearing and disappearing.
    /// </summary>
    public class PePageViewModel<TNav> : ViewModelBase, IPePageViewModel where TNav : INavigationService
    {
        private ICommand _goBackCommand;

        public PePageViewModel(TNav navigationService)
        {
            NavigationService = navigationService;
        }

        public TNav NavigationService { get; }

        /// <summary>
        /// Exclusive with every command of GoBackCommandDomain, so going back cannot overlap
        /// another action of that domain.
        /// </summary>
        public virtual ICommand GoBackCommand => _goBackCommand ?? (_goBackCommand = new ExclusiveCommand(GoBack, GoBackCommandDomain));

        /// <summary>
        /// Same default domain as ExclusiveCommand.
        /// </summary>
        public virtual string GoBackCommandDomain => "default";

        public virtual Task GoBack()
        {
            return NavigationService.GoBack();
        }

        public virtual void OnAppearing()
        {
        }

        public virtual void OnDisappearing()
        {
        }
    }
}

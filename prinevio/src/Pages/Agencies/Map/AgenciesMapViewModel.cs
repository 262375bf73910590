/*
 * Holds the agencies shown on the map and exposes the navigation commands the map page uses. Each
 * command is created on first read and cached, so later reads return the same instance. Setting
 * AgenciesItems raises a change notification, which the page listens to while it is visible.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.Database.Models;
using SeldeTo.Core.Commands;
using SeldeTo.Core.Session;
using SeldeTo.Core.Services.Navigation;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agencies.Map
{
    using Agency = prinevio.Sources.Services.Database.Models.Agency;
    public class AgenciesMapViewModel : PeViewModelBase
    {
        //view datas
        private List<Agency> _agenciesItems;

        private ExclusiveRelayCommand _goBackModalCommand;
        private ExclusiveRelayCommand<Agency> _goToDetailCommand;

        public AgenciesMapViewModel(ISessionManager<IPeUser> session, IPeLoginNavigationService<IPeUser> navigationService)
            : base(session, navigationService) 
        {
        }

        public ExclusiveRelayCommand GoBackModalCommand
        {
            get
            {
                // Built lazily: the ?? keeps the first instance for every later read.
                return _goBackModalCommand ?? (_goBackModalCommand = new ExclusiveRelayCommand(async () =>
                {
                    await NavigationService.GoBackModal();
                }));
            }
        }

        public ExclusiveRelayCommand<Agency> GoToDetailCommand
        {
            get
            {
                // The agency passed to Execute becomes the navigation parameter of the detail
                // page, which is opened with a spinner.
                return _goToDetailCommand ?? (_goToDetailCommand = new ExclusiveRelayCommand<Agency>(async (agency) =>
                {
                    await NavigationService.NavigateWithSpinnerTo(
                                  "AgencyDetailPage",
                                  true,
                                  agency
                              );
                }));
            }
        }

        /// <summary>
        /// Delegates to the navigation service; the page uses the answer to choose which header
        /// buttons to show.
        /// </summary>
        public bool IsPageModal(Page page)
        {
            return NavigationService.IsPageModal(page);
        }

        public List<Agency> AgenciesItems
        {
            get { return _agenciesItems; }
            set
            {
                // The notification is raised on every assignment, even when the same list is set
                // again.
                _agenciesItems = value;
                RaisePropertyChanged(() => AgenciesItems);
            }
        }
    }
}

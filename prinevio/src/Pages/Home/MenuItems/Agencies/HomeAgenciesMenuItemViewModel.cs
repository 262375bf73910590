/*
 * View model for the home-screen agencies tile, built on the shared home menu item base with the
 * agencies model. The constructor copies the model's favorite agency and starts a 60-second timer.
 * Each tick compares the agency's current open state with the last one seen, then either forces a
 * full refresh or only re-raises the favorite's property change. Model change notifications for
 * the favorite agency update the copy and the stored open state. Tapping the tile opens the
 * favorite's detail page when there is a favorite, and otherwise the agencies list.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Serilog;
using prinevio.Sources.Model.Agencies;
using prinevio.Sources.Model.User;
using prinevio.Sources.Pages.Agencies;
using prinevio.Sources.Pages.Agencies.Utils;
using prinevio.Sources.Utils;
using SeldeTo.Core.Commands;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Session;
using NormeZo.Commons.Services;
using NormeZo.Dialogs;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.Agencies
{
	public class HomeAgenciesMenuItemViewModel : HomeMenuItemViewModelBase<IAgencies>
	{

		public HomeAgenciesMenuItemViewModel(IAgencies agencies,  ISessionManager<IPeUser> session, IPeLoginNavigationService<IPeUser> navigationService, IDeviceProxyService deviceProxy, IDialogManager dialogManager)
			: base(session, navigationService, deviceProxy, agencies, dialogManager)
		{
            FavoritesAgency = Model.FavoritesAgency;

            // The callback returns true on every tick and does nothing while there is no favorite
            // agency.
            DeviceProxy.StartTimer(TimeSpan.FromSeconds(60), () =>
            {
                if (FavoritesAgency != null)
                {
                    var newAgenciesStatusAvailability = AgenciesHelper.IsAgencyOpen(FavoritesAgency);
                    // The stored status starts at the bool default false until a model change sets
                    // it. So the first tick with an open favorite counts as a change and triggers
                    // a refresh.
                    if (oldFavoriteAgencyOpeningStatus != newAgenciesStatusAvailability)
                    {
                        SetNeedRefresh();
                        oldFavoriteAgencyOpeningStatus = newAgenciesStatusAvailability;
                    }
                    else
                    {
                        // With no open or closed change, re-raising the property still lets
                        // bindings re-read the favorite, for example time-dependent text.
                        RaisePropertyChanged(() => FavoritesAgency);
                    }
                }
                return true;
            });
        }

		public override void Cleanup()
		{
			base.Cleanup();
			// Detaches this instance from the favorite-agency message so the model no longer calls
			// back into a cleaned-up view model.
			MessagingCenter.Unsubscribe<IAgencies, string>(this, "FavoritesAgencyMessageKey");
		}

		public override void SetNeedRefresh()
		{
			base.SetNeedRefresh();
			// Every refresh also re-raises the favorite agency, so the bound view updates together
			// with the base refresh.
			RaisePropertyChanged(() => FavoritesAgency);
		}

		protected override void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.ModelPropertyChanged(sender, e);
			if ("FavoritesAgency".Equals(e.PropertyName))
			{
				FavoritesAgency = Model.FavoritesAgency;
				// Resetting the stored status here keeps the next timer tick from treating the new
				// favorite's state as a change.
				oldFavoriteAgencyOpeningStatus = AgenciesHelper.IsAgencyOpen(FavoritesAgency);
				SetNeedRefresh();
			}
		}

		public virtual Sources.Services.Database.Models.Agency FavoritesAgency { get; set; }

		private ExclusiveRelayCommand _goToAgenciesListPageCommand;

		public ExclusiveRelayCommand GoToAgenciesListPageCommand
		{
			get
			{
				return _goToAgenciesListPageCommand ?? (_goToAgenciesListPageCommand = new ExclusiveRelayCommand(async () =>
				{
					await NavigationService.NavigateWithSpinnerTo(nameof(AgenciesListPage));
				}));
			}
		}

		private ExclusiveRelayCommand _goToFavoritesAgencyPageCommand;

		public ExclusiveRelayCommand GoToFavoritesAgencyPageCommand
		{
			get
			{
				return _goToFavoritesAgencyPageCommand ?? (_goToFavoritesAgencyPageCommand = new ExclusiveRelayCommand(async () =>
				{
					await NavigationService.NavigateWithSpinnerTo(nameof(AgencyDetailPage), false, FavoritesAgency);
				}));
			}
		}

		/// <summary>
		/// Chosen on each read, so the primary action follows the current favorite: detail page
		/// when it is set, list page when it is null.
		/// </summary>
		public override ICommand Command => (FavoritesAgency != null) ? (ICommand)GoToFavoritesAgencyPageCommand : GoToAgenciesListPageCommand;

        public override ICommand SecondaryActionCommand => GoToAgenciesListPageCommand;

        /// <summary>
        /// Oldfavorite agency opening status.
        /// </summary>
        private bool oldFavoriteAgencyOpeningStatus;
	}
}

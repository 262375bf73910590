/*
 * Backs an agency detail screen whose state centres on one Agency. Assigning AgencyItem derives
 * the formatted address and opening hours, then raises change notifications so bindings refresh.
 * Three lazily built commands act on that agency: a modal map page behind a location-permission
 * check, an external map centred on a reverse-geocoded or formatted address, and adding, replacing
 * or clearing the favorite agency through IAgencies. Favorite flags are never cached here; they
 * re-read FavoritesAgencyId on each get, so RaiseFavoritesPropertyChanged must follow any favorite
 * change.
 */
namespace prinevio.Sources.Pages.Agencies.Detail
{

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using SeldeTo.Core.Commands;

    using prinevio.Sources.Services.Database.Models;
    using prinevio.Sources.Model.Agencies;
    using prinevio.Sources.Model.User;
    using prinevio.Sources.Pages.Agencies.Detail.Model;
    using prinevio.Sources.Pages.Agencies.Utils;
    using prinevio.Sources.Res;

    using SeldeTo.Core.Permissions;

    using NormeZo.CrossDevice.Maps;
    using NormeZo.Dialogs;
    using NormeZo.Dialogs.Toast;

    using Xamarin.Forms;
    using Xamarin.Forms.Maps;

    public class AgencyDetailViewModel : PeViewModelBase
    {

        private readonly AgencyDetailPageTracker _tracker;

        private readonly IAgencies _agencies;

        private readonly IToastService _toastService;

        private readonly IDialogManager _dialogManager;

        private readonly IMapService _mapService;

        private readonly IDevicePermissionsService _devicePermissionService;

        /// <summary>
        /// Backing field for AgencyItem; it is assigned only through that setter, so the address,
        /// hours and notifications stay in step with it.
        /// </summary>
        private Agency _agencyItem;

        private ExclusiveRelayCommand _goToMapPageCommand;

        private ExclusiveRelayCommand _goToNativeItineraryCommand;

        private ExclusiveRelayCommand _manageFavoriteCommand;

        /// <summary>
        /// Although public, this field is written through AgencyAddress; assigning it directly
        /// would skip the change notification that bindings and HasAddr rely on.
        /// </summary>
        public string _agencyAddress;

        public List<AgencyHourLabel> _agencyHours;

        public AgencyDetailViewModel(
            SeldeTo.Core.Session.ISessionManager<IPeUser> session,
            SeldeTo.Core.Services.Navigation.IPeLoginNavigationService<IPeUser> navigationService,
            AgencyDetailPageTracker tracker,
            IAgencies agencies,
            IMapService mapService,
            IDialogManager dialogManager,
            IToastService toastService,
            IDevicePermissionsService devicePermissionService)
            : base(session, navigationService)
        {
            this._tracker = tracker;
            this._agencies = agencies;
            this._dialogManager = dialogManager;
            this._mapService = mapService;
            this._toastService = toastService;
            this._devicePermissionService = devicePermissionService;
        }

        /// <summary>
        /// Sends the launch event each time the page appears, so returning to the page records it
        /// again.
        /// </summary>
        public override void OnAppearing()
        {
            this.SendEvent();
        }

        private void SendEvent()
        {
            this._tracker.PageLaunched(this);
        }

        public override void Cleanup()
        {
            base.Cleanup();
        }

        public ExclusiveRelayCommand GoToMapPageCommand
        {

            get
            {
                // Built on first read and cached, so every later read returns the same command
                // instance.
                return this._goToMapPageCommand ??
                       (this._goToMapPageCommand =
                        new ExclusiveRelayCommand(async () =>
                        {
                            // GoToMapPage is passed to the permission service together with the
                            // Location permission rather than being called directly.
                            await
                                this._devicePermissionService.DoWithPermission(
                                    this.GoToMapPage,
                                    Plugin.Permissions.Abstractions.Permission.Location);
                        }));
            }
        }

        public ExclusiveRelayCommand GoToNativeItineraryCommand
        {
            get
            {
                return this._goToNativeItineraryCommand ??
                       (this._goToNativeItineraryCommand =
                        new ExclusiveRelayCommand(async () =>
                        {
                            try
                            {
                                // Stays empty if neither geocoding nor the formatted address
                                // yields text, and the check below then does nothing.
                                string addr = string.Empty;

                                // Reverse geocoding from the stored coordinates is preferred; the
                                // formatted address is used when HasGeoloc is false.
                                if (this.HasGeoloc)
                                {
                                    try
                                    {
                                        var geocoder = new Geocoder();
                                        var possibleAddresses =
                                            await
                                                geocoder.GetAddressesForPositionAsync(
                                                    new Position(
                                                        this.AgencyItem.Latitude,
                                                        this.AgencyItem.Longitude));
                                        // First() throws on an empty result, so an empty geocoder
                                        // answer also lands in the catch and falls back to the
                                        // formatted address.
                                        addr = possibleAddresses.First();
                                    }
                                    catch (Exception)
                                    {
                                        // For XF Android whe no data service is available, Geocoder fails.
                                        addr = this.AgencyAddress;
                                    }
                                }
                                else
                                {
                                    addr = this.AgencyAddress;
                                }

                                // A blank address skips both the tracking call and the map, so the
                                // itinerary event is recorded only when a map is actually opened.
                                if (!string.IsNullOrWhiteSpace(addr))
                                {
                                    this._tracker.ItineraryButtonClicked(this);
                                    this._mapService.OpenMapCenteredOn(addr);
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }));
            }
        }

        public ExclusiveRelayCommand ManageFavoriteCommand
        {

            get
            {
                return this._manageFavoriteCommand ??
                       (this._manageFavoriteCommand =
                        new ExclusiveRelayCommand(async () =>
                        {
                            // Three cases. No favorite: add at once. This agency is the favorite:
                            // confirm, then clear. Another agency is the favorite: confirm, then
                            // add this one. Example: favorite "A", viewing "B" gives IsFavorites
                            // false and HasFavorites true, so the Erase popup is shown and
                            // confirming calls AddToFavorites("B").
                            if (this.HasFavorites)
                            {
                                // Popup distinguishing remove-favorites from add-favorites.
                                if (this.IsFavorites)
                                {
                                    var confirm =
                                        await
                                        this._dialogManager.ShowMessageAsync(
                                            AppResources.PopupRemoveFavoritesAgencyMessage,
                                            AppResources.PopupRemoveFavoritesAgencyTitle,
                                            AppResources.PopupRemoveFavoritesAgencyOkButton,
                                            AppResources.PopupRemoveFavoritesAgencyCancelButton,
                                            1000);

                                    // Declining the popup changes nothing, but the favorite
                                    // notifications below are still raised.
                                    if (confirm)
                                    {
                                        await this._agencies.ClearFavorites();
                                        this.DisplayToast(AppResources.AgencyRemoveFavoritesConfirmLabel);
                                    }
                                }
                                else
                                {
                                    var confirm =
                                        await
                                        this._dialogManager.ShowMessageAsync(
                                            AppResources.PopupEraseFavoritesAgencyMessage,
                                            AppResources.PopupEraseFavoritesAgencyTitle,
                                            AppResources.PopupEraseFavoritesAgencyOkButton,
                                            AppResources.PopupEraseFavoritesAgencyCancelButton,
                                            1000);

                                    if (confirm)
                                    {
                                        // The tracking call precedes the add and happens only
                                        // after confirmation.
                                        this._tracker.FavorisAdded(this);

                                        await this._agencies.AddToFavorites(this.AgencyItem.Id);
                                        this.DisplayToast(AppResources.AgencyUpdateFavoritesConfirmLabel);
                                    }
                                }
                            }
                            else
                            {
                                this._tracker.FavorisAdded(this);

                                await this._agencies.AddToFavorites(this.AgencyItem.Id);
                                this.DisplayToast(AppResources.AgencyAddFavoritesConfirmLabel);
                            }

                            // Runs on every path, including cancellation, so IsFavorites,
                            // HasFavorites and FavoriteIcon are re-read from IAgencies.
                            this.RaiseFavoritesPropertyChanged();
                        }));
            }
        }

        public bool HasGeoloc
        {
            // A coordinate of exactly 0 counts as missing. For example, Latitude 48.8 with
            // Longitude 0 gives false, and the itinerary then uses the address.
            get { return this.AgencyItem != null
                && this.AgencyItem.Latitude != 0d
                && this.AgencyItem.Longitude != 0d; }
        }

        public bool HasAddr
        {
            // Depends on AgencyAddress, which the AgencyItem setter recomputes.
            get { return !string.IsNullOrWhiteSpace(this.AgencyAddress); }
        }

        public bool HasGeolocOrAddr
        {
            // Change notification for this property comes only from the AgencyItem setter, after
            // the address has been recomputed.
            get { return this.HasGeoloc || this.HasAddr; }
        }

        private void DisplayToast(string message)
        {
            this._toastService.Show(message, 1, MaskType.Clear);
        }

        public Agency AgencyItem
        {
            get
            {
                return this._agencyItem;
            }

            set
            {
                // The field is assigned first because the following lines read AgencyItem and must
                // see the new value.
                this._agencyItem = value;

                // A null agency gives an empty address, which makes HasAddr false.
                this.AgencyAddress = AgencyItem != null ? AgenciesHelper.FormatAddress(AgencyItem) : String.Empty;
                // The helper is called even when the agency is null, unlike the address line
                // above.
                this.AgencyHours = AgenciesHelper.FormatHoursForAllDays(AgencyItem);

                // Notifications are raised only after the derived address and hours are set, so
                // listeners read consistent values.
                this.RaisePropertyChanged(() => this.AgencyItem);
                this.RaisePropertyChanged(() => this.HasGeolocOrAddr);

                this.RaiseFavoritesPropertyChanged();
            }
        }

        /// <summary>
        /// Groups the three properties derived from FavoritesAgencyId, which nothing else here
        /// would notify about.
        /// </summary>
        private void RaiseFavoritesPropertyChanged()
        {
            this.RaisePropertyChanged(() => this.IsFavorites);
            this.RaisePropertyChanged(() => this.HasFavorites);
            this.RaisePropertyChanged(() => this.FavoriteIcon);
        }

        public string AgencyAddress
        {
            get
            {
                return this._agencyAddress;
            }

            set
            {
                this._agencyAddress = value;
                this.RaisePropertyChanged(() => this.AgencyAddress);
            }
        }

        public List<AgencyHourLabel> AgencyHours
        {
            get
            {
                return this._agencyHours;
            }

            set
            {
                this._agencyHours = value;
                this.RaisePropertyChanged(() => this.AgencyHours);
            }
        }

        public string FavoriteIcon
        {
            get
            {
                // Shows the remove icon when this agency is the favorite, and the add icon
                // otherwise, including when no agency is loaded.
                return this.IsFavorites ? "agency_detail_remove_favorite.png" : "agency_detail_add_favorite.png";
            }
        }

        public bool IsFavorites
        {
            // Requires a loaded agency with a non-blank Id that equals FavoritesAgencyId using
            // case-sensitive ordinal comparison, so a blank Id never matches.
            get { return this.AgencyItem != null && !string.IsNullOrWhiteSpace(this.AgencyItem.Id) && this.AgencyItem.Id.Equals(this._agencies.FavoritesAgencyId); }
        }

        public bool HasFavorites
        {
            // A whitespace-only FavoritesAgencyId counts as having no favorite.
            get { return !string.IsNullOrWhiteSpace(this._agencies.FavoritesAgencyId); }
        }

        public string AgencyDetailAddToFavoriteHelpTitle
        {
            get { return AppResources.AgencyDetailAddToFavoriteHelpTitle; }
        }

        private async Task GoToMapPage()
        {
            this._tracker.MapButtonClicked(this);

            // Opens the map page modally with a one-element list holding only this agency.
            await
                this.NavigationService.NavigateToModal(
                        "AgenciesMapPage",
                        true,
                        new List<Agency>() { this.AgencyItem },
                        AppResources.AgencyDetailTitle,
                        false);
        }
    }
}

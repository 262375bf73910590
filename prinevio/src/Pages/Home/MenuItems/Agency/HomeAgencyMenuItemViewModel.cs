/*
 * Home menu tile model for the user's agency: it mirrors the model's UserAgency and keeps the
 * tile's open or closed state current. A 60-second timer recomputes the opening status for the
 * current time and compares it with the status cached in _oldUserAgencyOpeningStatus. A change
 * triggers a full refresh; otherwise only the UserAgency notification is raised again. When the
 * model reports a new UserAgency, the cache is reseeded before refreshing, so the timer compares
 * against the new agency. The primary command opens the agency details or the search page
 * depending on whether an agency is set, and the secondary command always opens search.
 */
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Model.Agency.Model;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Agency.Enum;
using prinevio.Sources.Pages.Agency.Utils;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Pages.Features;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.Dialogs;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.Utils.Commands;


namespace prinevio.Sources.Pages.Home.MenuItems.Agency
{
    public class HomeAgencyMenuItemViewModel : HomeMenuItemViewModelBase<IAgencyModel>
    {
        /// <summary>
        /// Status seen at the last check. Until ModelPropertyChanged seeds it, it holds the enum's
        /// default value, so the first tick refreshes whenever the current status differs from that
        /// default.
        /// </summary>
        private OpeningStatus _oldUserAgencyOpeningStatus;

        private ExclusiveCommand _firstCommand;

        private ExclusiveCommand _secondaryCommand;

        public AgencyData UserAgency
        {
            get;
            private set;
        }

        public HomeAgencyMenuItemViewModel(ISessionManager session, ILoginNavigationService navigationService, IAgencyModel agencyModel, IDialogManager dialogManager,IHomePageTracker tracker)
            : base(session, navigationService, agencyModel, dialogManager,tracker)
        {
            UserAgency = Model.UserAgency;

            // Example: if the cached status is Open and the agency is now Close, the tick calls
            // SetNeedRefresh and caches Close. On the next tick, with the status still Close, only
            // the UserAgency notification fires. The callback returns true on every tick,
            // including ticks where no agency is set.
            DeviceProxy.StartTimer(TimeSpan.FromSeconds(60), () =>
            {
                if (UserAgency != null)
                {
                    var newStatus = AgencyUtils.GetOpeningStatusOfDateTime(DateTime.Now, UserAgency.OpeningTimeByDays);
                    if (_oldUserAgencyOpeningStatus != newStatus)
                    {
                        SetNeedRefresh();
                        _oldUserAgencyOpeningStatus = newStatus;
                    }
                    else
                    {
                        RaisePropertyChanged(() => UserAgency);
                    }
                }

                return true;
            });
        }

        public override void SetNeedRefresh()
        {
            base.SetNeedRefresh();
            // Raised after the base refresh so that views bound to UserAgency read it again as
            // well.
            RaisePropertyChanged(() => UserAgency);
        }

        protected override void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.ModelPropertyChanged(sender, e);
            if (e.PropertyName == nameof(IAgencyModel.UserAgency))
            {
                UserAgency = Model.UserAgency;

                // A null agency leaves the cached status as it was, and the refresh below still
                // runs.
                if (UserAgency != null)
                {
                    _oldUserAgencyOpeningStatus = AgencyUtils.GetOpeningStatusOfDateTime(DateTime.Now, UserAgency.OpeningTimeByDays);
                }

                SetNeedRefresh();
            }
        }

        private async Task GoToSearchPlacePage()
        {
            await NavigationService.NavigateTo("AgencySearchPlacePage", true, false, Array.Empty<object>());
        }

        private async Task GoToUserAgencyDetailsPage()
        {
            // The agency itself is passed as the navigation argument, so the details page receives
            // the current UserAgency.
            await NavigationService.NavigateTo("AgencyDetailsPage", true, false, UserAgency);
        }

        public override ICommand Command => _firstCommand ?? (_firstCommand = new ExclusiveCommand(async () =>
        {
            // Taps during session restoration return before tracking, so they are not counted.
            if (Session.IsRestoringSession())
                return;

            BaseTracker.AgencyItemClicked(ParentViewModel);

            // With no agency there are no details to show, so the tap falls back to the agency
            // search page.
            if (UserAgency != null)
            {
                await GoToUserAgencyDetailsPage();
            }
            else
            {
                await GoToSearchPlacePage();
            }
        }, "default"));

        public override ICommand SecondaryActionCommand => _secondaryCommand ?? (_secondaryCommand = new ExclusiveCommand(async () =>
        {
            if(Session.IsRestoringSession())
                return;

            BaseTracker.SearchAgenciesItemClicked(ParentViewModel);
            await GoToSearchPlacePage();

        }, "default"));

        /// <summary>
        /// Both commands belong to the same feature, AGENCY.
        /// </summary>
        public override IFeature PrimaryFeature => Features.AGENCY;

        public override IFeature SecondaryFeature => Features.AGENCY;
    }
}

/*
 * View model for the app item that leads to the offers application or its suggestions page. CanDac
 * is true only when suggestions are open in the configuration and the logged-in user holds one of
 * two eligibility flags. On that path the item checks whether the suggestions URL can be opened;
 * otherwise it checks whether the offers app can be opened. The two results together select one of
 * four sets of texts. A change to the suggestions-open setting triggers a refresh, and that
 * subscription is removed in Cleanup.
 */
using System.ComponentModel;
using System.Windows.Input;
using NormeZo.Application.LifeCycle;
using NormeZo.CrossDevice;
using NormeZo.Dialogs;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Utils;

namespace prinevio.Sources.Pages.Home.MenuItems.Apps.ViewModels
{
    public class HomeAppMenuItemMyOffersViewModel : HomeAppMenuItemBaseViewModel
    {
        #region Package private Constants
        /// <summary>
        /// Application identifier used both for the openability check and for the open-or-store
        /// fallback.
        /// </summary>
        const string PE_OFFERS_APPLICATION_NAME = "com.seldeto.pemobile";
        #endregion
        readonly IHomePageTracker _tracker;
        readonly ILogger Logger = Log.ForContext<HomeAppMenuItemMyOffersViewModel>();
        #region Properties
        public virtual bool CanDac { get; set; }
        #endregion

        #region Constructor
        public HomeAppMenuItemMyOffersViewModel(ISessionManager session, ILoginNavigationService navigationService, IDialogManager dialogManager, IHomePageTracker tracker,
                                                IDeviceService deviceService, IAppConfiguration appConfiguration, IBareApplicationLifeCycle applicationLifeCycle) :
                                                    base(session, navigationService, dialogManager, tracker, deviceService, appConfiguration, applicationLifeCycle)
        {
            _tracker = tracker;
            AppConfiguration.ConfigurationChanged += HandleConfigurationChanged;
        }
        /// <summary>
        /// Only an IsSuggestionsOpen change refreshes; other configuration changes are ignored.
        /// </summary>
        private void HandleConfigurationChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(AppConfiguration.IsSuggestionsOpen):
                    SetNeedRefresh();
                    break;
            }
        }
        #endregion

        #region Public Methods
        public override void Cleanup()
        {
            AppConfiguration.ConfigurationChanged -= HandleConfigurationChanged;
            base.Cleanup();
        }
        #endregion

        #region Private Methods
        private bool IsUserEligibleDAC()
        {
            // The && short-circuits, so the current user's eligibility flags are read only when
            // IsLoggedIn is true.
            return IsLoggedIn && (Session.CurrentUser.UserInfo.IsEligibleToEnrichedActualization || Session.CurrentUser.UserInfo.IsEligibleToDacLight);
        }
        #endregion

        #region Overrides Properties
        /// <summary>
        /// Built once and kept in ActionCommand. On the CanDac path it opens ButtonUrl, which
        /// UpdateAll set to either the suggestions URL or the store URL. If no installed app
        /// handles that URL, the error is logged and the open-or-store fallback runs. Other
        /// exceptions are not caught here.
        /// </summary>
        public override ICommand Command => ActionCommand ?? (ActionCommand = new ExclusiveCommand(() =>
        {
            _tracker.AppMyOffersItemClicked(ParentViewModel);
            if (CanDac)
            {
                try
                {
                    DeviceService.OpenUrl(ButtonUrl, false);
                }
                catch(NoMatchingApplicationInstalledException ex)
                {
                    Logger.Error("Error while opening My Offers URL in HomeAppMenuItemMyOffersViewModel : '" + ButtonUrl +"'\n", ex);
                    ExternalAppUtils.OpenApplicationOrStore(DeviceService, PE_OFFERS_APPLICATION_NAME, AppConfiguration.AppMesOffresStoreUrl);
                }
            }
            else
            {
                // ButtonUrl is not read on this path; UpdateAll does not set it when CanDac is
                // false.
                ExternalAppUtils.OpenApplicationOrStore(DeviceService, PE_OFFERS_APPLICATION_NAME, AppConfiguration.AppMesOffresStoreUrl);
            }
        }));
        #endregion
        #region Overrides Methods
        public override void UpdateAll()
        {
            CanDac = AppConfiguration.IsSuggestionsOpen && IsUserEligibleDAC();
            // On the CanDac path the check is whether the suggestions URL can be opened, not
            // whether the offers application is present.
            CanOpenApp = CanDac ? CanOpenUrl(AppConfiguration.AppMesOffresSuggestionsUrl) : CanOpenApplication(PE_OFFERS_APPLICATION_NAME);
            // Example: suggestions open, user eligible and suggestions URL not openable give
            // CanDac true and CanOpenApp false. The item then shows the dac icon and the
            // NotAlreadyOwn texts, with the store URL as ButtonUrl.
            if (CanDac)
            {
                if(CanOpenApp)
                {
                    Icon = "home_app_my_offers_dac";
                    Title = AppResources.HomeAppMyOffersUserEligibleDacAlreadyOwnTitle;
                    InformationsText = AppResources.HomeAppMyOffersUserEligibleDacAlreadyOwnLabel;
                    ButtonLabel= AppResources.HomeAppMyOffersUserEligibleDacAlreadyOwnButtonLabel;
                    ButtonUrl = AppConfiguration.AppMesOffresSuggestionsUrl;
                }
                else
                {
                    Icon = "home_app_my_offers_dac";
                    Title = AppResources.HomeAppMyOffersUserEligibleDacNotAlreadyOwnTitle;
                    InformationsText = AppResources.HomeAppMyOffersUserEligibleDacNotAlreadyOwnLabel;
                    ButtonLabel = AppResources.HomeAppMyOffersUserEligibleDacNotAlreadyOwnButtonLabel;
                    ButtonUrl = AppConfiguration.AppMesOffresStoreUrl;
                }
            }
            else
            {
                if (CanOpenApp)
                {
                    Icon = "home_app_my_offers";
                    Title = AppResources.HomeAppMyOffersUserNotEligibleDacAlreadyOwnTitle;
                    InformationsText = AppResources.HomeAppMyOffersUserNotEligibleDacAlreadyOwnLabel;
                    ButtonLabel = AppResources.HomeAppMyOffersUserNotEligibleDacAlreadyOwnButtonLabel;
                }
                else
                {
                    Icon = "home_app_my_offers";
                    Title = AppResources.HomeAppMyOffersUserNotEligibleDacNotAlreadyOwnTitle;
                    InformationsText = AppResources.HomeAppMyOffersUserNotEligibleDacNotAlreadyOwnLabel;
                    ButtonLabel = AppResources.HomeAppMyOffersUserNotEligibleDacNotAlreadyOwnButtonLabel;
                }
            }
            // The button uses the same green styles in all four cases.
            ButtonLabelStyle = StylesConstants.APP_MY_OFFERS_GREEN_LABEL;
            ButtonLabelContainerStyle = StylesConstants.APP_MY_OFFERS_GREEN_BORDERED_CONTENT_VIEW;
        }

        #endregion
    }
}

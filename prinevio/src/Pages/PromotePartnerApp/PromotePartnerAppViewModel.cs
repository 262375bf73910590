/*
 * Shows a promotion for a partner app and turns the user's choice into a PageCloseStatus passed to
 * OnPageCloseDelegate, which the owner of the view model sets. CurrentAppPartner picks the app id
 * that IsAppInstalled checks. That check, made again on every read, decides both the button text
 * and whether GoToAppCommand opens the app or opens a store link read from the remote params
 * service. Close and Later both report CLOSE but send different analytics events. The constructor
 * subscribes to app resume so the button text is refreshed, and Dispose removes that subscription.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Analytics;
using SeldeTo.Core.Commands;
using SeldeTo.Core.Services.LifeCycle;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Services.Obvenex;
using SeldeTo.Core.Services.Obvenex.Dto;
using SeldeTo.Core.Session;
using prinevio.Sources.Constants;
using prinevio.Sources.Model.User;
using prinevio.Sources.Res;
using Serilog;
using NormeZo.CrossDevice;
using NormeZo.Localization;
using NormeZo.Commons.Services;
using prinevio.Configuration.Sources.Constants;

namespace prinevio.Sources.Pages.PromotePartnerApp
{
    public class PromotePartnerAppViewModel : PeViewModelBase
    {
        public enum PageCloseStatus
        {
            CLOSE,
            OPEN_APP,
            DOWNLOAD_APP
        }

        private readonly PromotePartnerAppPageTracker _tracker;
        private readonly IDeviceService _deviceService;
        private readonly IDeviceProxyService _deviceProxy;
        private readonly IObvenexParamsService _paramService;
        private readonly IBareApplicationLifeCycle _applicationLifeCycle;

        private ExclusiveRelayCommand _closeCommand;
        private ExclusiveRelayCommand _laterCommand;
        private ExclusiveRelayCommand _goToAppCommand;

        /// <summary>
        /// Null means no one is told the page ended; every call site checks for null before
        /// invoking it.
        /// </summary>
        public Action<PageCloseStatus> OnPageCloseDelegate = null;

        /// <summary>
        /// Stays null until CurrentAppPartner is set to one of the two known partners.
        /// </summary>
        private string _appId;
        private AppPartners _currentAppPartner;

        private static readonly ILogger Logger = Log.ForContext<PromotePartnerAppViewModel>();

        public PromotePartnerAppViewModel(ISessionManager<IPeUser> session, IPeLoginNavigationService<IPeUser> navigationService,
            PromotePartnerAppPageTracker tracker, IDeviceService deviceService, IDeviceProxyService deviceProxy,
            IObvenexParamsService paramService, IBareApplicationLifeCycle applicationLifeCycle) : base(session, navigationService)
        {

            _tracker = tracker;
            _deviceService = deviceService;
            _deviceProxy = deviceProxy;
            _paramService = paramService;

            _applicationLifeCycle = applicationLifeCycle;
            // On resume the app may have been installed or removed while the user was away, so the
            // button text is re-evaluated.
            _applicationLifeCycle.OnAppResume += RefreshGoToAppButtonText;
        }

        public AppPartners CurrentAppPartner
        {
            get { return _currentAppPartner; }
            set
            {
                _currentAppPartner = value;
                // For example, PROMOTE_PE_EVENTS maps to the events application name; any other
                // partner value keeps the previous _appId.
                if (_currentAppPartner == AppPartners.PROMOTE_PE_OFFERS)
                {
                    _appId = EnvironmentConstants.SELDETO_RECHERCHE_APPLICATION_NAME;
                }
                else if (_currentAppPartner == AppPartners.PROMOTE_PE_EVENTS)
                {
                    _appId = EnvironmentConstants.SELDETO_EVENEMENTS_APPLICATION_NAME;
                }
            }
        }

        /// <summary>
        /// Without this the lifecycle service keeps a reference to this instance through the resume
        /// handler.
        /// </summary>
        public void Dispose()
        {
            _applicationLifeCycle.OnAppResume -= RefreshGoToAppButtonText;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            SendEvent();
        }

        /// <summary>
        /// sleepTime is ignored; raising the change makes bindings read GoToAppText again, which
        /// runs the install check again.
        /// </summary>
        private void RefreshGoToAppButtonText(long sleepTime)
        {
            RaisePropertyChanged(() => GoToAppText);
        }

        private bool IsAppInstalled
        {
            // Not cached, so each read asks the device again.
            get { return _deviceService.CanOpenApplication(_appId); }
        }

        #region close button

        public ExclusiveRelayCommand CloseCommand
        {
            get
            {
                // Created once on first access and reused; true selects the close-button analytics
                // event.
                return _closeCommand ?? (_closeCommand = new ExclusiveRelayCommand(() => { ClosePage(true); }));
            }
        }

        #endregion

        #region later button

        public ExclusiveRelayCommand LaterCommand
        {
            get
            {
                // false selects the skip event in SendCloseOrLaterEvent.
                return _laterCommand ?? (_laterCommand = new ExclusiveRelayCommand(() => { ClosePage(false); }));
            }
        }

        /// <summary>
        /// The analytics event is sent before the owner is notified, and both buttons report CLOSE.
        /// </summary>
        private void ClosePage(bool isCloseOrLaterClicked)
        {
            SendCloseOrLaterEvent(isCloseOrLaterClicked);

            if (OnPageCloseDelegate != null)
            {
                OnPageCloseDelegate(PageCloseStatus.CLOSE);
            }
        }

        #endregion

        #region action button

        public ExclusiveRelayCommand GoToAppCommand
        {
            get
            {
                return _goToAppCommand ?? (_goToAppCommand = new ExclusiveRelayCommand(async () =>
                {
                    // Installation is checked at click time, not when the page was shown.
                    if (IsAppInstalled)
                    {
                        SendOpenAppEvent();
                        _deviceService.OpenApplication(_appId);

                        if (OnPageCloseDelegate != null)
                        {
                            OnPageCloseDelegate(PageCloseStatus.OPEN_APP);
                        }
                    }
                    else
                    {
                        // The download event is sent before the link is fetched, so it is recorded
                        // even if opening the store fails.
                        SendDownloadAppEvent();
                        try
                        {
                            // If fetching the params or opening the URL throws, the catch only
                            // logs and no close status is reported.
                            string url = await GetStoreAppLink();
                            _deviceService.OpenUrl(url);

                            if (OnPageCloseDelegate != null)
                            {
                                OnPageCloseDelegate(PageCloseStatus.DOWNLOAD_APP);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex, "PromotePartnerAppViewModel->GoToAppCommand : cannot open appstore link");
                        }
                    }
                }));
            }
        }

        #endregion

        #region analytics

        private void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        private void SendOpenAppEvent()
        {
            _tracker.PartnerAppOpened(this);
        }

        private void SendDownloadAppEvent()
        {
            _tracker.PartnerAppDowloaded(this);
        }

        private void SendCloseOrLaterEvent(bool isCloseOrLaterClicked)
        {
            if (isCloseOrLaterClicked)
            {
                _tracker.CloseButtonClicked(this);
            }
            else
            {
                _tracker.SkipButtonClicked(this);
            }
        }

        #endregion

        public string GoToAppText
        {
            // Text follows the same install check as the command, so label and action agree at the
            // moment of reading.
            get { return IsAppInstalled ? AppResources.PromotePartnerAppOpenButton : AppResources.PromotePartnerAppDownloadButton; }
        }

        private async Task<string> GetStoreAppLink()
        {
            IObvenexParamsDto dto = await _paramService.GetAllParams();
            // Remains empty when CurrentAppPartner is neither known partner.
            string url = string.Empty;
            if (CurrentAppPartner == AppPartners.PROMOTE_PE_OFFERS)
            {
                // The first lambda assigns the iOS link and the second the Android link; whichever
                // the proxy runs sets url through the closure.
                _deviceProxy.OnPlatform(() => url = dto.Urls.PeRechercheIosAppStoreLink,
                    () => url = dto.Urls.PeRechercheAndroidAppStoreLink);
            }
            else if (CurrentAppPartner == AppPartners.PROMOTE_PE_EVENTS)
            {
                _deviceProxy.OnPlatform(() => url = dto.Urls.PeEvtIosAppStoreLink,
                    () => url = dto.Urls.PeEvtAndroidAppStoreLink);
            }
            return url;
        }
    }
}

using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Model.User;
using prinevio.Sources.Pages.Home.MenuItems.LabelConverter;
using prinevio.Sources.Res;
using prinevio.Sources.Utils;
using SeldeTo.Core.Commands;
using SeldeTo.Core.Services.LifeCycle;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Services.Obvenex;
using SeldeTo.Core.Session;
using System;
using System.Windows.Input;
using NormeZo.CrossDevice;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Home.MenuItems.MyOffers
{
    /// <summary>
    /// View model of the home menu item "MyOffers"
    /// </summary>
    public class MyOffersMenuItemViewModel : PeViewModelBase, IDisposable
    {
        /// <summary>
        /// Device service
        /// </summary>
        private readonly IDeviceService _deviceService;

        /// <summary>
        /// analytics service
        /// </summary>
        private readonly IAtInternetAnalyticsService _analyticsService;

        /// <summary>
        /// Service to access obvenex params
        /// </summary>
        private readonly IObvenexParamsService _paramService;

        /// <summary>
        /// Application life cycle service
        /// </summary>
        private readonly IBareApplicationLifeCycle _applicationLifeCycle;

        /// <summary>
        /// Converter of the display type of this item home menu (large/small)
        /// </summary>
        private readonly IHomeMenuItemLabelConverter _labelConverter;

        /// <summary>
        /// Touch action
        /// </summary>
        private ICommand _myOffersItemCommand;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="applicationLifeCycle">Application life cycle service</param>
        /// <param name="session">Session service</param>
        /// <param name="navigationService">Navigation service</param>
        /// <param name="deviceService">Service de level devices</param>
        /// <param name="analyticsService">Service d'analytics</param>
        public MyOffersMenuItemViewModel(
            IBareApplicationLifeCycle applicationLifeCycle,
            Model.Session.ISessionManager session,
            Services.Authenticated.ILoginNavigationService navigationService,
            IDeviceService deviceService,
            IAtInternetAnalyticsService analyticsService,
            IObvenexParamsService paramService)
            : base(session, navigationService)
        {
            _deviceService = deviceService;
            _analyticsService = analyticsService;
            _paramService = paramService;
            _applicationLifeCycle = applicationLifeCycle;
            // The small label converter is always used; the large texts below are exposed without
            // going through it.
            _labelConverter = new HomeMenuSmallItemLabelConverter(Configs.HomeDefaultUiConstantsConfig.Instance);

            // Subscribing to resume lets the item refresh after the user installs the app from the
            // store and comes back; Dispose must be called to remove this handler, or the
            // lifecycle service keeps this view model alive.
            applicationLifeCycle.OnAppResume += RefreshAction;
        }

        /// <summary>
        /// after resume, update the action of the menu item
        /// </summary>
        /// <param name="sleepTime">parameter not used</param>
        private void RefreshAction(long sleepTime)
        {
            // Installation state is read live from the device, so only change notifications are
            // needed.
            this.RaisePropertyChanged(() => ActionText);
            this.RaisePropertyChanged(() => CanOpenMyOffersApplication);
            this.RaisePropertyChanged(() => Title);
            this.RaisePropertyChanged(() => LargeActionText);
            this.RaisePropertyChanged(() => LargeTitle);
        }

        public void Dispose()
        {
            _applicationLifeCycle.OnAppResume -= RefreshAction;
        }

        /// <summary>
        /// Touch action
        /// </summary>
        public ICommand MyOffersItemCommand
        {
            get
            {
                // The command is created once and cached; ExclusiveRelayCommand keeps repeated
                // taps from opening the app or store several times at once.
                return _myOffersItemCommand
                ?? (_myOffersItemCommand = new ExclusiveRelayCommand(async () => await MyOffersUtils.OpenMyOffersApplicationOrStore(_deviceService, _analyticsService, _paramService)));
            }
        }

        /// <summary>
        /// Indicate if the MyOffers application is installed
        /// </summary>
        public virtual bool CanOpenMyOffersApplication { get { return MyOffersUtils.CanOpenMyOffersApplication(_deviceService); } }

        /// <summary>
        /// Text of the menu item's action - "Open application" or "Download aplication"
        /// </summary>
        public string ActionText
        {
            get
            {
                // Evaluated on every read, so the label follows whether the app is installed at
                // that moment.
                return CanOpenMyOffersApplication ?
                       AppResources.HomeMyOffersOpenAppLabel :
                       AppResources.HomeMyOffersDownloadAppLabel;
            }
        }
        /// <summary>
        /// Text of the menu item's action for large format - "Open application" or "Download aplication"
        /// </summary>
        public FormattedString LargeActionText
        {
            get
            {
                return CanOpenMyOffersApplication ?
                       AppResources.HomeMyOffersOpenAppLargeLabel :
                       AppResources.HomeMyOffersDownloadAppLargeLabel;
            }
        }

        /// <summary>
        /// Text of the menu item's title - "You have the My Offers app" or "Get the My Offers app"
        /// </summary>
        public string Title
        {
            get
            {
                return CanOpenMyOffersApplication ? AppResources.HomeMyOffersAlreadyOwnTitle : AppResources.HomeMyOffersTitle;
            }
        }

        /// <summary>
        /// Text of the menu item's title for large format - "You have the My Offers app" or "Get the My Offers app"
        /// </summary>
        public string LargeTitle
        {
            get
            {
                return CanOpenMyOffersApplication ? AppResources.HomeMyOffersAlreadyOwnLargeTitle : AppResources.HomeMyOffersLargeTitle;
            }
        }
    }
}

/*
 * View model for the app item that promotes the events application. UpdateAll picks the owned or
 * not-owned title, text and button label depending on whether the app can be opened, and keeps the
 * icon and orange styles fixed. Tapping tracks the click, then calls the open-or-store helper with
 * the app identifier and the configured store URL.
 */
using System.Windows.Input;
using NormeZo.Application.LifeCycle;
using NormeZo.CrossDevice;
using NormeZo.Dialogs;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Utils;


namespace prinevio.Sources.Pages.Home.MenuItems.Apps.ViewModels
{
    public class HomeAppMenuItemEventsViewModel : HomeAppMenuItemBaseViewModel
    {
        readonly IHomePageTracker _tracker;

        /// <summary>
        /// Application identifier that is checked on the device and passed to the open-or-store
        /// helper.
        /// </summary>
        public string PeEventsAppName => "com.seldeto.seldetoevenements";
        public HomeAppMenuItemEventsViewModel(ISessionManager session, ILoginNavigationService navigationService, IDialogManager dialogManager, IHomePageTracker tracker, 
                                              IDeviceService deviceService, IAppConfiguration appConfiguration, IBareApplicationLifeCycle applicationLifeCycle) : 
                                    base(session, navigationService, dialogManager, tracker, deviceService, appConfiguration, applicationLifeCycle)
        {
            _tracker = tracker;
        }
        /// <summary>
        /// Built once and stored in ActionCommand. If ActionCommand was already set from outside,
        /// that command is returned instead.
        /// </summary>
        public override ICommand Command => ActionCommand ?? (ActionCommand = new ExclusiveCommand(() =>
        {
            _tracker.AppEventsItemClicked(ParentViewModel);
            ExternalAppUtils.OpenApplicationOrStore(DeviceService, PeEventsAppName, AppConfiguration.AppEvenementsStoreUrl);
        }));
        public override void UpdateAll()
        {
            // For example, if the device reports the app as openable, CanOpenApp is true and the
            // AlreadyOwn resources are shown; otherwise the NotAlreadyOwn ones are shown.
            CanOpenApp = CanOpenApplication(PeEventsAppName);
            if (CanOpenApp)
            {
                Title = AppResources.HomeAppEventsAlreadyOwnTitle;
                InformationsText = AppResources.HomeAppEventsAlreadyOwnLabel;
                ButtonLabel = AppResources.HomeAppEventsAlreadyOwnButtonLabel;
            }
            else
            {
                Title = AppResources.HomeAppEventsNotAlreadyOwnTitle;
                InformationsText = AppResources.HomeAppEventsNotAlreadyOwnLabel;
                ButtonLabel = AppResources.HomeAppEventsNotAlreadyOwnButtonLabel;
            }
            Icon = "home_app_events";
            ButtonLabelStyle = StylesConstants.APP_EVENTS_ORANGE_LABEL;
            ButtonLabelContainerStyle = StylesConstants.APP_EVENTS_ORANGE_BORDERED_CONTENT_VIEW;
        }
    }
}

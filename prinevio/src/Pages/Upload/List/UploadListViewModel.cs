/*
 * View model behind the upload list page: it holds which tab is shown, reports analytics through
 * the list tracker and offers commands to start a new upload and to show help. Initialize must be
 * called to select the sent tab, and every real change of CurrentTab raises PropertyChanged, which
 * the page uses to switch its child page. When the page appears on iOS, it may show a
 * notifications consent modal. A settings flag, set once that modal has been tried, stops it from
 * showing again, and it is also skipped when push notifications are already enabled. GoBack asks
 * the upload model to cancel a list update before navigating back.
 */
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Pages.Features;
using prinevio.Sources.Services.Upload;
using SeldeTo.Core.Services.FeaturesPages;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Plugin.Settings.Abstractions;
using NormeZo.CrossDevice;
using NormeZo.Dialogs;
using NormeZo.DI;
using NormeZo.FollowAnalytics;
using NormeZo.Localization;
using NormeZo.Logging;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;
using Xamarin.Forms;
using ILogger = NormeZo.LoggerFacade.ILogger;

namespace prinevio.Sources.Pages.Upload.List
{
    public class UploadListViewModel : PeViewModelBase
    {
        /// <summary>
        /// Settings key for a boolean that becomes true once the consent modal has been tried. It
        /// is never reset here.
        /// </summary>
        public const string DISPLAYED_NOTIFICATIONS_CONSENT = "displayed_notifications_consent";
        readonly ILogger Logger = Log.ForContext<UploadListViewModel>();
        private readonly IUploadModel _uploadModel;
        private readonly IUploadFlowStateManager _uploadFlowStateManager;
        private readonly IDialogManager _dialogManager;
        private readonly UploadListPageTracker _listPageTracker;
        private readonly IFeaturesPagesService<IFeature> _featuresPagesService;
        private readonly Plugin.Settings.Abstractions.ISettings _settings;
        private readonly IPushNotificationManager _pushNotificationManager;
        private ExclusiveCommand _sendDocumentsCommand;
        private ExclusiveCommand _helpCommand;
        private UploadListTab _currentTab;

        public UploadListViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IUploadModel uploadModel,
            UploadListPageTracker listPageTracker,
            IUploadFlowStateManager uploadFlowStateManager,
            IDialogManager dialogManager,
            IFeaturesPagesService<IFeature> featuresPagesService,
            Plugin.Settings.Abstractions.ISettings settings, IPushNotificationManager pushNotificationManager)
            : base(
                session,
                navigationService)
        {
            _uploadModel = uploadModel;
            _uploadFlowStateManager = uploadFlowStateManager;
            _dialogManager = dialogManager;
            _listPageTracker = listPageTracker;
            _featuresPagesService = featuresPagesService;
            _settings = settings;
            _pushNotificationManager = pushNotificationManager;
        }

        public void Initialize()
        {
            CurrentTab = UploadListTab.UploadSent;
        }

        public override Task GoBack()
        {
            _listPageTracker.GoBackClicked(this);
            // The cancel comes before the base navigation, so it runs even if navigating back
            // fails.
            _uploadModel.CancelUpdateList();
            return base.GoBack();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();

            _listPageTracker.PageLaunched(this);
            // Only iOS gets the consent prompt; other platforms stop after the screen is tracked.
            if (Device.RuntimePlatform != Device.iOS)
                return;
            // A missing flag reads as false, so the first appearance with push disabled falls
            // through to the prompt.
            if (_settings.GetValueOrDefault(DISPLAYED_NOTIFICATIONS_CONSENT, false) || _pushNotificationManager.IsPushNotificationEnabled)
                return;
            // The async lambda is handed to MainThread.Invoke, and OnAppearing returns without
            // waiting for the modal.
            MainThread.Invoke(async () =>
            {
                try
                {
                    await NavigationService.NavigateToModal("NotificationsConsentPage", true);
                }
                catch (Exception e)
                {
                    // Navigation errors are logged at debug level and swallowed, so they never
                    // reach the caller.
                    Logger.Debug("Error ", e);
                }
                finally
                {
                    // The flag is stored in finally, so a failed navigation still counts as shown
                    // and the prompt is not retried.
                    _settings.AddOrUpdateValue(DISPLAYED_NOTIFICATIONS_CONSENT, true);
                }
            });
        }

        /// <summary>
        /// Created on first read and cached, so each later read returns the same command instance.
        /// </summary>
        public ExclusiveCommand SendDocumentsCommand => _sendDocumentsCommand ?? (_sendDocumentsCommand
                                                            = new ExclusiveCommand(async () =>
                                                            {
                                                                try
                                                                {
                                                                    _listPageTracker.GoToUploadClicked(this);
                                                                    await _uploadFlowStateManager.Start(null, NavigationService.Current);
                                                                }
                                                                catch (OperationCanceledException)
                                                                {
                                                                    Logger.Info("UploadContextSelectionFlowState->OnEnter" +
                                                                        " : _model.UpdateContexts() was cancelled by user");
                                                                }
                                                            }));

        public ExclusiveCommand HelpCommand => _helpCommand ?? (_helpCommand
                                                   = new ExclusiveCommand(async () =>
                                                   {
                                                       // The click is tracked before the dialog opens, so
                                                       // it is counted even if the dialog fails.
                                                       _listPageTracker.HelpClicked(this);
                                                       await _dialogManager.ShowMessageAsync(AppResources.UploadListHelpPopupMessage,
                                                           AppResources.UploadListHelpPopupTitle, AppResources.UploadListHelpPopupOkButton);
                                                   }));

        public UploadListTab CurrentTab
        {
            get => _currentTab;
            set
            {
                // Assigning the same tab is ignored, which stops the page's page-to-tab write-back
                // from raising an event that changes nothing.
                if (_currentTab != value)
                {
                    _currentTab = value;
                    RaisePropertyChanged(nameof(CurrentTab));
                }
            }
        }
    }
}

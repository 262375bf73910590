/*
 * Drives the confirmation page that ends the actualization. It shows two carousel slides: upload
 * now or later, and a post slide with done. The flow is: Init builds the slides, OnAppearing
 * tracks the launch and subscribes to the upload manager's start event, and OnDisappearing
 * unsubscribes. Finishing by either button tracks the action, returns to the root page, presents
 * suggestions, then triggers the rating prompt.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight.Ioc;
using SeldeTo.Core.Component.Navigation;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Suggestions;
using prinevio.Sources.Model.EnrichedActualization.Upload;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.ActionSheets;
using prinevio.Sources.Services.Popups.Rating;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment
{
    public class DacConfirmationAttachmentViewModel : PeViewModelBase, IDacConfirmationAttachmentViewModel
    {
        //| Private class attributes

        private static readonly ILogger Logger = Log.ForContext<DacConfirmationAttachmentViewModel>();

        //| Private attributes

        private readonly IEnrichedActualizationModel _dacModel;
        private readonly IEnrichedActualizationAttachmentUploadModel _uploadModel;
        private readonly IEnrichedActualizationAttachmentUploadManager _uploadManager;
        private readonly IUploadAttachmentDialogService _uploadAttachmentDialog;
        private readonly IDacConfirmationAttachmentPageTracker _tracker;
        private readonly ISuggestionsManager _suggestionsManager;
        private readonly IRatingConfigurationService _ratingConfigurationService;

        /// <summary>
        /// Commands are created on first access and cached, so each property always returns the
        /// same instance.
        /// </summary>
        private ICommand _goToUploadCommand;
        private ICommand _uploadLaterCommand;
        private ICommand _doneCommand;
        private ICommand _actionViewCloseCommand;

        private IObservableList<DacConfirmationAttachmentCarouselData> _data;

        //| Constructor

        public DacConfirmationAttachmentViewModel(
            ISessionManager session,
            IEnrichedActualizationModel dacModel,
            IEnrichedActualizationAttachmentUploadModel uploadModel,
            IEnrichedActualizationAttachmentUploadManager uploadManager,
            IUploadAttachmentDialogService uploadAttachmentDialog,
            ILoginNavigationService navigationService,
            IDacConfirmationAttachmentPageTracker tracker,
            ISuggestionsManager suggestionsManager,
            IRatingConfigurationService ratingConfigurationService
        ) : base(session, navigationService)
        {
            _dacModel = dacModel;
            _uploadModel = uploadModel;
            _uploadManager = uploadManager;
            _uploadAttachmentDialog = uploadAttachmentDialog;
            _tracker = tracker;
            _suggestionsManager = suggestionsManager;
            _ratingConfigurationService = ratingConfigurationService;
        }

        //| Public properties

        public ICommand GoToUploadCommand => _goToUploadCommand ??
                                             (_goToUploadCommand = new ExclusiveCommand(() =>
                                             {
                                                 // Tracking runs first. The lambda then returns the
                                                 // upload task to the command.
                                                 _tracker.UploadNowButtonClicked(this);
                                                 return _uploadManager.BeginUploadProcess();
                                             }));

        /// <summary>
        /// Init binds this command as the upload slide's done command, so finishing from that slide
        /// is tracked as upload later.
        /// </summary>
        public ICommand UploadLaterCommand => _uploadLaterCommand ??
                                              (_uploadLaterCommand = new ExclusiveCommand(() =>
                                                  EndActualizationFlow(_tracker.UploadLaterButtonClicked)
                                              ));

        public ICommand DoneCommand => _doneCommand ??
                                       (_doneCommand = new ExclusiveCommand(() =>
                                           EndActualizationFlow(_tracker.DoneButtonClicked)
                                       ));

        public DacJustificatoryTab LastTab { get; set; }
        /// <summary>
        /// Set only by EndActualizationFlow, after the suggestions screen is handled.
        /// </summary>
        public bool HasSuggestions { get; private set; }
        
        //| Public methods

        public void Init()
        {
            // The upload model is set up with the current declaration before the slides read from
            // it.
            _uploadModel.Initialize(_dacModel.CurrentDeclaration);

            LastTab = DacJustificatoryTab.APP;

            // Order matters: the upload slide is first and starts selected, and the post slide
            // comes second.
            Data = new ObservableList<DacConfirmationAttachmentCarouselData>
            {
                new DacConfirmationAttachmentUploadCarouselData(_dacModel.CurrentDeclaration, UploadLaterCommand,
                    GoToUploadCommand)
                {
                    IsSelected = true
                },
                new DacConfirmationAttachmentPostCarouselData(_dacModel.CurrentDeclaration, Session.CurrentUser.UserInfo.Rsin, DoneCommand)
            };
        }

        //| Life cycle

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched(this, _dacModel.CurrentDeclaration);
            // Subscribes on every appearance. The matching removal is in OnDisappearing, so the
            // pair must stay balanced.
            AddListeners();
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            RemoveListeners();
        }

        public override Task GoBack()
        {
            // The back action is tracked before the base navigation runs.
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }

        //| Private API

        private void AddListeners()
        {
            _uploadManager.WillBeginUploadProcess += HandleOnWillBeginUploadProcess;
        }

        private void RemoveListeners()
        {
            _uploadManager.WillBeginUploadProcess -= HandleOnWillBeginUploadProcess;
        }

        public IObservableList<DacConfirmationAttachmentCarouselData> Data
        {
            get => _data;
            set
            {
                _data = value;
                // Raised after the assignment so bound views reload the carousel.
                RaisePropertyChanged(() => Data);
            }
        }

        private async Task EndActualizationFlow(Action<DacConfirmationAttachmentViewModel> trackerAction)
        {
            // Steps run in order: track, go back to the root, show suggestions for the current
            // declaration, then trigger the rating. Only TaskCanceledException is caught and
            // logged. If the cancel comes during navigation, the suggestions and rating are
            // skipped. Other exceptions propagate to the command.
            try
            {
                // Track action
                trackerAction(this);
                // Finish process
                await NavigationService.GoBackToRoot();
                // Show suggestions if any
                HasSuggestions = await _suggestionsManager.PresentSuggestionsScreenIfNeeded(_dacModel.CurrentDeclaration);
                // Show rating
                _ratingConfigurationService.TriggerActualizationCompletedDone();
            }
            catch (TaskCanceledException)
            {
                Logger.Debug("Task was canceled");
            }
        }

		public string IntroductionText => AppResources.DacConfirmationAttachmentIntroductionLabel;

		/// <summary>
		/// After the accessibility formatting, a comma is inserted before each " ou " so a screen
		/// reader pauses there.
		/// </summary>
		public string IntroductionAccessibilityText => IntroductionText.FormatKeyForAccessible().FormatAccessible()
			.Replace(" ou ", ", ou ");

		/// <summary>
		/// Reads the dialog state on each access. This class raises no change notice for it.
		/// </summary>
		public bool HasActionViews => _uploadAttachmentDialog.IsShowing;

		public ICommand ActionViewCloseCommand => _actionViewCloseCommand ??
		                                          (_actionViewCloseCommand =
			                                          new ExclusiveCommand(() => _uploadAttachmentDialog.DismissActionSheet()));

		private void HandleOnWillBeginUploadProcess(object sender,
			UploadProcessEventArgs args)
		{
			// Raised by the upload manager while the page is visible, and tracks the attachment
			// carried in the event args.
			_tracker.UploadAttachmentClicked(this, args.Attachment);
		}
    }
}

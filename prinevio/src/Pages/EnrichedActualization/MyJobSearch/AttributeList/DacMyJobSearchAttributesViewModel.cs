/*
 * Base view model for an attribute-editing popup page over one job-search answer, generic over the
 * referential attribute type and the answer attribute type it handles. Init must run first: it
 * keeps the passed answer as InitialAnswerDetail, edits a clone in AnswerDetail, and sets the
 * title, button labels and the bound delete-or-cancel command from the update-mode flag. Close,
 * cancel and validate then compare the two answers through AreAttributesModified, confirm with
 * popups where needed, report each choice to the tracker, and close through PopupPageManager.
 * Validate and delete hand AnswerDetail to the save callback given to Init, and subclasses adjust
 * behaviour through CanValidate, DoBeforeSave and AreAttributesModified.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Component.PopupPages;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.Utils.Clonables;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList
{
    public abstract class DacMyJobSearchAttributesViewModel<TRef, TAnswer>
        : PeViewModelBase, IDacMyJobSearchAttributesViewModel
        where TRef : class, IReferentialAttribute
        where TAnswer : class, IAnswerDetailAttribute
    {
        /// <summary>
        /// Shows the confirmation, required-field and clear popups, and tells the back-button
        /// handler whether a popup is open.
        /// </summary>
        private readonly IEnrichedActualizationPopupService _popupService;

        private bool _isUpdateMode;
        private string _pageTitle;
        private string _accessibilityName;
        private string _deleteOrCancelButtonLabel;
        private string _updateOrValidateButtonLabel;

        private IReferentialDetail _referential;

        private ICommand _deleteOrCancelButtonCommand;

        private ICommand _validateCommand;
        private ICommand _cancelCommand;
        private ICommand _deleteCommand;
        /// <summary>
        /// Callback supplied to Init; it receives AnswerDetail on validate or delete and is skipped
        /// when null.
        /// </summary>
        private Action<IJobSearchAnswerDetail> _saveAttributesAction;

        public IJobSearchAnswerDetail AnswerDetail { get; internal set; }

        /// <summary>
        /// The answer exactly as passed to Init, left unedited so AreAttributesModified can compare
        /// the edited AnswerDetail against it.
        /// </summary>
        internal IJobSearchAnswerDetail InitialAnswerDetail { get; set; }

        protected IPopupPageManager PopupPageManager { get; }

        protected IJobSearchContext JobSearchContext { get; }

        protected IDacMyJobSearchAttributesPageTracker Tracker { get; }

        protected DacMyJobSearchAttributesViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IJobSearchContext jobSearchContext,
            IEnrichedActualizationPopupService popupService,
            IPopupPageManager popupPageManager,
            IDacMyJobSearchAttributesPageTracker tracker)
            : base(session, navigationService)
        {
            JobSearchContext = jobSearchContext;
            _popupService = popupService;
            PopupPageManager = popupPageManager;
            Tracker = tracker;
        }

        /// <summary>
        /// Order matters: IsUpdateMode is set before the labels and command that depend on it, and
        /// Referential is set before UpdateAccessibleName reads its Title. Example: with
        /// isUpdateMode true the secondary button shows the delete label and runs DeleteCommand;
        /// with false it shows the cancel label and runs CancelCommand.
        /// </summary>
        public virtual void Init(
            IJobSearchAnswerDetail answerDetail,
            bool isUpdateMode,
            Action<IJobSearchAnswerDetail> saveAttributesAction)
        {
            // The as cast yields null when the context attribute is not a TRef, so subclasses
            // reading AttributeReferential see null in that case.
            AttributeReferential = JobSearchContext.Attribute as TRef;

            InitialAnswerDetail = answerDetail;
            // Edits go to the Clone() result, so the object the caller passed stays the baseline
            // for change detection.
            AnswerDetail = answerDetail.Clone();

            IsUpdateMode = isUpdateMode;
            _saveAttributesAction = saveAttributesAction;

            Referential = JobSearchContext.GetAttributeReferential();

            PageTitle = IsUpdateMode
                ? AppResources.DacMyJobSearchAttributeUpdateAllPageTitle
                : AppResources.DacMyJobSearchAttributeAddAllPageTitle;

            DeleteOrCancelButtonLabel = IsUpdateMode
                ? AppResources.DacMyJobSearchAttributeDeleteButton
                : AppResources.DacMyJobSearchAttributeCancelButton;

            // Reading DeleteCommand or CancelCommand here creates that command on first use.
            DeleteOrCancelButtonCommand = IsUpdateMode
                ? DeleteCommand
                : CancelCommand;

            UpdateOrValidateButtonLabel = IsUpdateMode
                ? AppResources.DacMyJobSearchAttributeUpdateButton
                : AppResources.DacMyJobSearchAttributeValidateButton;

            UpdateAccessibleName();
        }

        public void OnItemAppearing()
        {
            // Reports a page launch on every appearance, so repeated appearances are each tracked.
            Tracker.PageLaunched(this);
        }

        public void OnItemDisappearing()
        {
        }

        /// <summary>
        /// With unsaved changes the close is tracked and performed only after the stop-process
        /// popup is confirmed, and declining leaves the page open; without changes it closes
        /// straight away.
        /// </summary>
        public override async Task GoBack()
        {
            if (AreAttributesModified())
            {
                var isConfirm = await _popupService.ShowDetailStopProcessPopup();

                if (isConfirm)
                {
                    Tracker.CloseClicked(this);
                    await PopupPageManager.GoBack();
                }
            }
            else
            {
                Tracker.CloseClicked(this);
                await PopupPageManager.GoBack();
            }
        }

        private void UpdateAccessibleName()
        {
            AccessibilityName = Referential.Title.FormatAccessible();
        }

        protected virtual bool AreAttributesModified()
        {
            // Only the attribute collection takes part in the comparison, through the initial
            // answer's EqualsAttributes.
            return !InitialAnswerDetail.EqualsAttributes(AnswerDetail.Attributes);
        }

        /// <summary>
        /// Hook run just before tracking and saving on validate, letting subclasses adjust
        /// AnswerDetail before it reaches the callback.
        /// </summary>
        protected virtual void DoBeforeSave()
        {
        }

        /// <summary>
        /// Defaults to true; when an override returns false, ValidateCommand shows the
        /// required-fields popup and saves nothing.
        /// </summary>
        protected virtual bool CanValidate()
        {
            return true;
        }

        /// <summary>
        /// Helper for subclasses: true tracks a contest click, false tracks a cancelled
        /// contestation.
        /// </summary>
        protected void TrackContestation(bool isContested)
        {
            if (isContested)
            {
                Tracker.ContestClicked(this);
            }
            else
            {
                Tracker.CancelContestationClicked(this);
            }
        }

        public ICommand ValidateCommand
        {
            get
            {
                // Built on first read and reused afterwards.
                return _validateCommand ?? (_validateCommand = new ExclusiveCommand(async () =>
                {
                    if (CanValidate())
                    {
                        // DoBeforeSave precedes the callback so its changes are part of what gets
                        // saved.
                        DoBeforeSave();

                        Tracker.ValidateClicked(this);

                        _saveAttributesAction?.Invoke(AnswerDetail);
                        await PopupPageManager.GoBack();
                    }
                    else
                    {
                        await _popupService.ShowRequiredFieldsErrorPopup(
                            AppResources.DacMyJobSearchRequiredAttributePopupTitle,
                            AppResources.DacMyJobSearchRequiredAttributePopupMessage);
                    }
                }));
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new ExclusiveCommand(async () =>
                {
                    // Same confirmation flow as GoBack, but tracked as a cancel rather than a
                    // close.
                    if (AreAttributesModified())
                    {
                        var isConfirm = await _popupService.ShowDetailStopProcessPopup();

                        if (isConfirm)
                        {
                            Tracker.CancelClicked(this);

                            await PopupPageManager.GoBack();
                        }
                    }
                    else
                    {
                        Tracker.CancelClicked(this);

                        await PopupPageManager.GoBack();
                    }
                }));
            }
        }

        public ICommand DeleteCommand
        {
            get
            {
                return _deleteCommand ?? (_deleteCommand = new ExclusiveCommand(async () =>
                {
                    // Asks for confirmation every time, whether or not anything changed.
                    var isConfirm = await _popupService.ShowQuestionClearConfirmationPopup();

                    if (isConfirm)
                    {
                        Tracker.DeleteClicked(this);

                        // Setting Attributes to null and then passing the answer to the save
                        // callback is how a deletion reaches the caller.
                        AnswerDetail.Attributes = null;

                        _saveAttributesAction?.Invoke(AnswerDetail);
                        await PopupPageManager.GoBack();
                    }
                }));
            }
        }

        public IReferentialDetail Referential
        {
            get => _referential;
            private set
            {
                // Like the other setters below, it raises PropertyChanged only when the value
                // actually changes.
                if (_referential != value)
                {
                    _referential = value;
                    RaisePropertyChanged(nameof(Referential));
                }
            }
        }

        public TRef AttributeReferential { get; private set; }

        public bool IsUpdateMode
        {
            get => _isUpdateMode;
            private set
            {
                if (_isUpdateMode != value)
                {
                    _isUpdateMode = value;
                    RaisePropertyChanged(nameof(IsUpdateMode));
                }
            }
        }

        public string PageTitle
        {
            get => _pageTitle;
            private set
            {
                if (_pageTitle != value)
                {
                    _pageTitle = value;
                    RaisePropertyChanged(nameof(PageTitle));
                }
            }
        }

        public string AccessibilityName
        {
            get => _accessibilityName;
            private set
            {
                if (value != _accessibilityName)
                {
                    _accessibilityName = value;
                    RaisePropertyChanged(nameof(AccessibilityName));
                }
            }
        }

        public string DeleteOrCancelButtonLabel
        {
            get => _deleteOrCancelButtonLabel;
            private set
            {
                if (_deleteOrCancelButtonLabel != value)
                {
                    _deleteOrCancelButtonLabel = value;
                    RaisePropertyChanged(nameof(DeleteOrCancelButtonLabel));
                }
            }
        }

        public string UpdateOrValidateButtonLabel
        {
            get => _updateOrValidateButtonLabel;
            private set
            {
                if (_updateOrValidateButtonLabel != value)
                {
                    _updateOrValidateButtonLabel = value;
                    RaisePropertyChanged(nameof(UpdateOrValidateButtonLabel));
                }
            }
        }

        public ICommand DeleteOrCancelButtonCommand
        {
            get => _deleteOrCancelButtonCommand;
            private set
            {
                if (_deleteOrCancelButtonCommand != value)
                {
                    _deleteOrCancelButtonCommand = value;
                    RaisePropertyChanged(nameof(DeleteOrCancelButtonCommand));
                }
            }
        }

        /// <summary>
        /// Unlike the other commands, this one passes DISMISS_COMMAND_DOMAIN to ExclusiveCommand as
        /// a second argument.
        /// </summary>
        internal ICommand DismissPopupCommand =>
            _dismissPopupCommand ?? (_dismissPopupCommand = new ExclusiveCommand(async () =>
            {
                await _popupService.DismissPopup();
            }, DISMISS_COMMAND_DOMAIN));

        /// <summary>
        /// An open popup takes precedence and is dismissed before back navigation is tried. Returns
        /// true when one of the two commands ran, and false when neither could execute.
        /// </summary>
        public bool HandleAndroidBackButton()
        {
            if (_popupService.HasPopupDisplayed() && DismissPopupCommand.CanExecute(null))
            {
                DismissPopupCommand.Execute(null);
                return true;
            }

            if (GoBackCommand.CanExecute(null))
            {
                GoBackCommand.Execute(null);
                return true;
            }

            return false;
        }
        internal const string DISMISS_COMMAND_DOMAIN = "domain_dismiss_can_execute_during_go_back";
        private ICommand _dismissPopupCommand;
    }
}

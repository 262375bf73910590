/*
 * Drives the screen for adding or editing either the disability or the retirement entry of a
 * special-situations statement. InitWithParams must run first: it picks the target entry and
 * builds a working AnswerDetail, either copied from the given detail or seeded with the current
 * declaration's period and default values, and it keeps a snapshot for change detection. The date
 * properties read and write through AnswerDetail, and its change events are relayed so bindings
 * refresh. Submit copies the working detail into the chosen entry and Delete resets that entry.
 * Back navigation asks for confirmation only when the working detail differs from the snapshot,
 * and all three leave through CleanAndGoBack.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.DisabilityAndRetirement;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.DatePage;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using GalaSoft.MvvmLight;
using SeldeTo.Core.Component.Navigation;
using NormeZo.Utils;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.DisabilityAndRetirement
{
    public class DacDisabilityAndRetirementPageViewModel :
        PeViewModelBase,
        IDacSituationDatePageViewModel,
        IDacDisabilityAndRetirementViewModel
    {
        private readonly IEnrichedActualizationModel _model;
        private readonly IEnrichedActualizationPopupService _popupService;
        private readonly IDacDisabilityAndRetirementPageTracker _tracker;

        /// <summary>
        /// Statement whose Disability or Retirement entry receives the result; set once by
        /// InitWithParams.
        /// </summary>
        private IDisabilityAndRetirementStatement _question;
        private DisabilityAndRetirementAnswerDetail _answerDetail;
        /// <summary>
        /// Snapshot taken right after initialization; GoBack compares AnswerDetail against it with
        /// Equals to detect unsaved edits.
        /// </summary>
        private DisabilityAndRetirementAnswerDetail _initialAnswerDetail;

        private ICommand _submitCommand;
        private ICommand _deleteCommand;

        public DacDisabilityAndRetirementPageViewModel(ISessionManager session, ILoginNavigationService navigationService,
            IEnrichedActualizationModel model, IEnrichedActualizationPopupService popupService,
            IDacDisabilityAndRetirementPageTracker tracker)
            : base(session, navigationService)
        {
            _model = model;
            _popupService = popupService;
            _tracker = tracker;
        }

        /// <summary>
        /// Created lazily on first access. Validate is called before IsValid is read; when the
        /// detail is invalid nothing is copied and the page stays open.
        /// </summary>
        public ICommand SubmitCommand => _submitCommand ??
            (_submitCommand = new ExclusiveCommand(async () =>
            {
                AnswerDetail.Validate();

                if (AnswerDetail.IsValid)
                {
                    // IsDisability chooses which of the statement's two entries receives the copy
                    // and is flagged as modified.
                    if (IsDisability)
                    {
                        _question.Disability.CopyFrom(AnswerDetail);
                        _question.Disability.IsModified = true;
                    }
                    else
                    {
                        _question.Retirement.CopyFrom(AnswerDetail);
                        _question.Retirement.IsModified = true;
                    }
                    await CleanAndGoBack();
                }
            }));

        /// <summary>
        /// Asks for confirmation first, and a refusal changes nothing. On confirmation the
        /// statement's own entry is reset to defaults rather than the working copy, and then the
        /// page leaves.
        /// </summary>
        public ICommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new ExclusiveCommand(async () =>
        {
            var confirmed = await _popupService.ShowDetailDeletionConfirmationPopup();
            if (confirmed)
            {
                if (IsDisability)
                {
                    _question.Disability.LoadDefaultValues();
                }
                else
                {
                    _question.Retirement.LoadDefaultValues();
                }
                await CleanAndGoBack();
            }
        }));

        /// <summary>
        /// IsModification is true when an existing detail was passed in, so editing shows the edit
        /// title and adding shows the add title.
        /// </summary>
        public string Title => IsModification
            ? AppResources.EnrichedActualizationSpecialSituationsEditSituationTitle
            : AppResources.EnrichedActualizationSpecialSituationsAddSituationTitle;

        public string SubTitle => IsDisability
            ? AppResources.EnrichedActualizationDisabilityPageSubTitle
            : AppResources.EnrichedActualizationRetirementPageSubTitle;

        public bool IsDisability { get; private set; }

        public bool IsModification { get; private set; }

        /// <summary>
        /// Returns default(DateTime) once AnswerDetail is null, which happens after leaving. The
        /// setter ignores writes in that state and skips unchanged values, so no redundant
        /// notification is raised.
        /// </summary>
        public DateTime StartDate
        {
            get => AnswerDetail?.StartDate.Value ?? default(DateTime);
            set
            {
                if (AnswerDetail != null && AnswerDetail.StartDate.Value != value)
                {
                    AnswerDetail.StartDate.Value = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Same null and no-change guards as StartDate, applied to the detail's IsStartDateDefined
        /// flag.
        /// </summary>
        public bool IsStartDateDefined
        {
            get => AnswerDetail?.IsStartDateDefined ?? false;
            set
            {
                if (AnswerDetail != null && AnswerDetail.IsStartDateDefined != value)
                {
                    AnswerDetail.IsStartDateDefined = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string StartDateLabel => AppResources.EnrichedActualizationSituationStartDateFieldLabel;

        public string StarDatePlaceholderText => AppResources.EnrichedActualizationSituationStartDateFieldPlaceholder;

        public string StartDateErrorMessage => AnswerDetail?.StartDate.ErrorMessage;

        /// <summary>
        /// This screen takes only a start date. The end-date members required by the date-page
        /// interface are hidden, are never validated and report no error.
        /// </summary>
        public bool IsEndDateVisible => false;

        public DateTime EndDate { get; set; }

        public bool IsEndDateDefined { get; set; }

        public string EndDateErrorMessage => null;

        /// <summary>
        /// The setter moves both event subscriptions, on the detail and on its StartDate field,
        /// from the old detail to the new one, so handlers do not stay attached to a replaced
        /// detail. Assigning null, as CleanAndGoBack does, only detaches.
        /// </summary>
        public DisabilityAndRetirementAnswerDetail AnswerDetail
        {
            get => _answerDetail;
            private set
            {
                if (_answerDetail != value)
                {
                    if (_answerDetail != null)
                    {
                        _answerDetail.PropertyChanged -= HandleOnAnswerDetailPropertyChanged;
                        if (_answerDetail.StartDate != null)
                        {
                            _answerDetail.StartDate.PropertyChanged -= HandleOnAnswerDetailStartDatePropertyChanged;
                        }
                    }
                    _answerDetail = value;
                    RaisePropertyChanged();
                    if (_answerDetail != null)
                    {
                        _answerDetail.PropertyChanged += HandleOnAnswerDetailPropertyChanged;
                        if (_answerDetail.StartDate != null)
                        {
                            _answerDetail.StartDate.PropertyChanged += HandleOnAnswerDetailStartDatePropertyChanged;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Throws ArgumentException for any parameter that is not
        /// DacDisabilityAndRetirementPageInitParams. IsModification follows from whether the caller
        /// passed a detail: for example, null means adding, so the add title is shown.
        /// </summary>
        public void InitWithParams(object parameter)
        {
            if (!(parameter is DacDisabilityAndRetirementPageInitParams param))
                throw new ArgumentException("Invalid initialization parameters.", nameof(parameter));

            IsDisability = param.IsDisability;
            _question = param.Question;
            InitializeAnswerDetail(param.AnswerDetail);
            IsModification = param.AnswerDetail != null;
        }

        private void InitializeAnswerDetail(DisabilityAndRetirementAnswerDetail initialAnswerDetail)
        {
            // The working detail is a new instance filled through CopyFrom rather than the passed
            // object itself, and Submit writes it back to the statement.
            var answerDetail = new DisabilityAndRetirementAnswerDetail();
            if (initialAnswerDetail != null)
            {
                answerDetail.CopyFrom(initialAnswerDetail);
            }
            else
            {
                // For a new entry, the period bounds come from the current declaration and are set
                // before LoadDefaultValues runs.
                answerDetail.DeclarationPeriodStartDate = _model.CurrentDeclaration.DeclarationPeriodStartDate;
                answerDetail.DeclarationPeriodEndDate = _model.CurrentDeclaration.DeclarationPeriodEndDate;
                answerDetail.LoadDefaultValues();
            }
            // The snapshot is built with the copying constructor before AnswerDetail is assigned,
            // so it holds the initial state that GoBack compares against.
            _initialAnswerDetail = new DisabilityAndRetirementAnswerDetail(answerDetail);
            AnswerDetail = answerDetail;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched(this);
        }

        /// <summary>
        /// If a live detail no longer equals the snapshot, a confirmation popup decides whether to
        /// leave, and declining keeps the page. A null detail or an unchanged one leaves directly.
        /// </summary>
        public override async Task GoBack()
        {
            if (AnswerDetail != null && AnswerDetail.Equals(_initialAnswerDetail) == false)
            {
                var stopProcessConfirmed = await _popupService.ShowDetailStopProcessPopup();
                if (stopProcessConfirmed)
                {
                    await CleanAndGoBack();
                }
            }
            else
            {
                await CleanAndGoBack();
            }
        }
        
        /// <summary>
        /// Navigates back first, then clears AnswerDetail, which detaches the change handlers and
        /// makes the bound date properties return their defaults.
        /// </summary>
        private async Task CleanAndGoBack()
        {
            await base.GoBack();
            AnswerDetail = null;
        }

        /// <summary>
        /// Validates the whole detail, not only the start date; error text reaches the view through
        /// the StartDate field's change events.
        /// </summary>
        public void ValidateStartDate()
        {
            AnswerDetail.Validate();
        }

        public void ValidateEndDate()
        {
            // No validation.
        }

        /// <summary>
        /// Only IsStartDateDefined is relayed from the detail's own events; other property changes
        /// are ignored here.
        /// </summary>
        private void HandleOnAnswerDetailPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(DisabilityAndRetirementAnswerDetail.IsStartDateDefined))
            {
                RaisePropertyChanged(nameof(IsStartDateDefined));
            }
        }

        /// <summary>
        /// Maps field-level events onto page properties: a new Value refreshes StartDate, and a
        /// change of IsValid or ErrorMessage refreshes StartDateErrorMessage.
        /// </summary>
        private void HandleOnAnswerDetailStartDatePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case nameof(ValidableField<DateTime>.Value):
                    RaisePropertyChanged(nameof(StartDate));
                    break;
                case nameof(ValidableField<DateTime>.IsValid):
                case nameof(ValidableField<DateTime>.ErrorMessage):
                    RaisePropertyChanged(nameof(StartDateErrorMessage));
                    break;
            }
        }
    }
}

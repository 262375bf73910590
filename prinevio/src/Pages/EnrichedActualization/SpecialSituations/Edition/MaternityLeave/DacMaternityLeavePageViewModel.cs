/*
 * Backs the maternity leave edit page; InitWithParams must run before anything else.
 * Initialization stores the statement and builds a working detail, either copied from the detail
 * being edited or seeded with the current declaration period and default values. A snapshot taken
 * at the same time is what GoBack compares against before it discards edits. The page's date
 * properties read and write through AnswerDetail, and change notifications from the detail and its
 * start date field are re-raised under the page's own property names. Submit validates the working
 * detail and copies it into the statement's Birth detail, while Delete resets that Birth detail;
 * both then navigate back and drop the working detail.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Utils.Commands;
using prinevio.Sources.Services.EnrichedActualization.Popups;


namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.MaternityLeave
{
    public class DacMaternityLeavePageViewModel : PeViewModelBase,
        DatePage.IDacSituationDatePageViewModel, IDacMaternityLeavePageViewModel
    {
        private readonly IEnrichedActualizationModel _model;
        private readonly IEnrichedActualizationPopupService _popupService;
        private readonly IDacMaternityLeavePageTracker _tracker;

        private ISickAndBirthStatement _question;
        private SickAndBirthAnswerDetail _answerDetail;
        /// <summary>
        /// Snapshot of the working detail as it stood after init, never changed afterwards; GoBack
        /// compares it with Equals to detect unsaved edits.
        /// </summary>
        private SickAndBirthAnswerDetail _initialAnswerDetail;
        private ICommand _submitCommand;
        private ICommand _deleteCommand;

        public DacMaternityLeavePageViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IEnrichedActualizationModel model,
            IEnrichedActualizationPopupService popupService,
            IDacMaternityLeavePageTracker tracker) :
            base(session, navigationService)
        {
            _model = model;
            _popupService = popupService;
            _tracker = tracker;
        }

        /// <summary>
        /// Created on first access and cached. When validation fails nothing is committed and the
        /// page stays open.
        /// </summary>
        public ICommand SubmitCommand => _submitCommand ?? (_submitCommand =
            new ExclusiveCommand(async () =>
            {
                AnswerDetail.Validate();
                if (AnswerDetail.IsValid)
                {
                    // Commit must run before CleanAndGoBack, because that method sets AnswerDetail
                    // to null.
                    Commit();
                    await CleanAndGoBack();
                }
            }));

        public ICommand DeleteCommand => _deleteCommand ?? (_deleteCommand =
            new ExclusiveCommand(async () =>
            {
                // The statement is only reset if the user confirms; a declined popup leaves both
                // the statement and the page as they were.
                if (await _popupService.ShowDetailDeletionConfirmationPopup())
                {
                    Delete();
                    await CleanAndGoBack();
                }
            }));

        /// <summary>
        /// IsModification is set in InitWithParams, so the title is only meaningful after init.
        /// </summary>
        public string Title => IsModification ? AppResources.EnrichedActualizationSpecialSituationsEditSituationTitle : AppResources.EnrichedActualizationSpecialSituationsAddSituationTitle;
        public string SubTitle => AppResources.EnrichedActualizationMaternityLeaveSubTitle;

        public bool IsModification { get; private set; }

        public DateTime StartDate
        {
            // With no detail (before init or after leaving) this returns default(DateTime).
            get => AnswerDetail?.StartDate.Value ?? default(DateTime);
            set
            {
                // Ignored when there is no detail, and it only raises a notification when the
                // value actually changes.
                if (AnswerDetail != null
                    && AnswerDetail.StartDate.Value != value)
                {
                    AnswerDetail.StartDate.Value = value;
                    RaisePropertyChanged(() => StartDate);
                }
            }
        }

        public bool IsStartDateDefined
        {
            get => AnswerDetail != null && AnswerDetail.IsStartDateDefined;
            set
            {
                if (AnswerDetail != null && AnswerDetail.IsStartDateDefined != value)
                {
                    AnswerDetail.IsStartDateDefined = value;
                    RaisePropertyChanged(() => IsStartDateDefined);
                }
            }
        }

        public string StartDateLabel => AppResources.EnrichedActualizationSituationStartDateFieldLabel;
        public string StarDatePlaceholderText => AppResources.EnrichedActualizationSituationStartDateFieldPlaceholder;
        public string StartDateErrorMessage => AnswerDetail?.StartDate.ErrorMessage;

        /// <summary>
        /// Maternity leave has no end date. These members only satisfy the shared date page
        /// interface, and EndDate and IsEndDateDefined are plain stored values that are not linked
        /// to the detail.
        /// </summary>
        public bool IsEndDateVisible => false;
        public DateTime EndDate { get; set; }
        public bool IsEndDateDefined { get; set; }
        public string EndDateErrorMessage => null;

        /// <summary>
        /// The setter moves both handlers from the old detail to the new one, so a replaced detail
        /// no longer raises the page's notifications. The StartDate handler is only attached if
        /// that field exists at the moment of the swap.
        /// </summary>
        public SickAndBirthAnswerDetail AnswerDetail
        {
            get { return _answerDetail; }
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
                    RaisePropertyChanged(nameof(AnswerDetail));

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

        public void InitWithParams(object parameter)
        {
            // Any other type, null included, throws ArgumentException.
            DacMaternityLeavePageInitParams param = parameter as DacMaternityLeavePageInitParams;
            if(param == null)
            {
                throw new ArgumentException("Invalid initialization parameters.", nameof(parameter));
            }
            _question = param.Question;
            InitializeAnswerDetail(param.AnswerDetail);
            // Edit mode depends only on whether a detail was passed, not on what it contains.
            IsModification = param.AnswerDetail != null;
        }

        private void InitializeAnswerDetail(SickAndBirthAnswerDetail initialAnswerDetail)
        {
            // A fresh detail tagged MaternityLeave; an existing detail's values are copied into it
            // rather than edited in place.
            var answerDetail = new SickAndBirthAnswerDetail { Type = SickAndBirthAnswerDetailType.MaternityLeave };
            if (initialAnswerDetail != null)
            {
                answerDetail.CopyFrom(initialAnswerDetail);
            } else {
                // A new leave takes the current declaration period from the model and then loads
                // its defaults.
                answerDetail.DeclarationPeriodStartDate = _model.CurrentDeclaration.DeclarationPeriodStartDate;
                answerDetail.DeclarationPeriodEndDate = _model.CurrentDeclaration.DeclarationPeriodEndDate;
                answerDetail.LoadDefaultValues();
            }
            // The snapshot is taken after the copy or the defaults, so it matches the working
            // detail's starting state.
            _initialAnswerDetail = new SickAndBirthAnswerDetail(answerDetail);
            AnswerDetail = answerDetail;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched(this);
        }

        public override async Task GoBack()
        {
            // A prompt appears only when the working detail differs from the snapshot. Confirming
            // leaves the page and cancelling stays, and the go-back event is tracked only when the
            // page really leaves.
            if (AnswerDetail != null && !AnswerDetail.Equals(_initialAnswerDetail))
            {
                if (await _popupService.ShowDetailStopProcessPopup())
                {
                    _tracker.GoBackClicked();
                    await CleanAndGoBack();
                }
            }
            else
            {
                _tracker.GoBackClicked();
                await CleanAndGoBack();
            }
        }

        private async Task CleanAndGoBack()
        {
            // Navigation happens first, then clearing AnswerDetail detaches its handlers and makes
            // the getters fall back to their null-detail values.
            await base.GoBack();
            AnswerDetail = null;
        }

        /// <summary>
        /// Validates the whole detail. Changes to the start date field's validity or message come
        /// back through the handler below as StartDateErrorMessage.
        /// </summary>
        public void ValidateStartDate()
        {
            AnswerDetail.Validate();
        }

        /// <summary>
        /// Nothing to validate, because this page has no end date.
        /// </summary>
        public void ValidateEndDate() { }

        private void Commit()
        {
            // The statement only receives the edits here, after validation has passed.
            _question.Birth.CopyFrom(AnswerDetail);
            _question.Birth.IsModified = true;
            _tracker.LeaveModifiedClicked();
        }

        private void Delete()
        {
            // Deleting resets the statement's Birth detail to default values instead of removing
            // it.
            _question.Birth.LoadDefaultValues();
            _tracker.LeaveDeletedClicked();
        }

        /// <summary>
        /// Only IsStartDateDefined is re-raised; any other property change on the detail is
        /// ignored.
        /// </summary>
        private void HandleOnAnswerDetailPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case nameof(AnswerDetail.IsStartDateDefined):
                    RaisePropertyChanged(() => IsStartDateDefined);
                    break;
            }
        }

        private void HandleOnAnswerDetailStartDatePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                // A value change refreshes StartDate, and a change to validity or to the message
                // refreshes StartDateErrorMessage.
                case nameof(AnswerDetail.StartDate.Value):
                    RaisePropertyChanged(() => StartDate);
                    break;
                case nameof(AnswerDetail.StartDate.IsValid):
                case nameof(AnswerDetail.StartDate.ErrorMessage):
                    RaisePropertyChanged(() => StartDateErrorMessage);
                    break;
            }
        }
    }
}

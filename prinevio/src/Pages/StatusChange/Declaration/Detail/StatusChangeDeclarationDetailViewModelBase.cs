using System.ComponentModel;
using System.Threading.Tasks;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusChange.Declaration.Enum;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Detail
{
    /// <summary>
    /// Base of the status change forms: binds the "still looking for a job" answer of the
    /// declaration and goes on to the summary once the declaration is valid.
    /// </summary>
    public abstract class StatusChangeDeclarationDetailViewModelBase : StatusChangeDeclarationViewModelBase
    {
        private ValidableField<StatusChangeAnswerState> _isLookingForAJob;
        private ExclusiveCommand _goToSummaryCommand;

        protected StatusChangeDeclarationDetailViewModelBase(
            ISessionManager session,
            ILoginNavigationService navigationService) : base(session, navigationService)
        {
        }

        /// <summary>
        /// Runs each time a status change is set: the handlers of the previous fields are removed
        /// before the fields of the new declaration are bound.
        /// </summary>
        public override void Init()
        {
            base.Init();
            ClearEvents();
            InitField();
        }

        protected virtual void InitField()
        {
            IsLookingForAJob = StatusChange.Declaration.IsLookingForAJob;
        }

        protected virtual void ClearEvents()
        {
            if (IsLookingForAJob != null)
            {
                IsLookingForAJob.PropertyChanged -= HandleIsLookingForAJobValidation;
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
            ClearEvents();
        }

        public ValidableField<StatusChangeAnswerState> IsLookingForAJob
        {
            get => _isLookingForAJob;
            set
            {
                _isLookingForAJob = value;
                if (IsLookingForAJob != null)
                {
                    IsLookingForAJob.PropertyChanged += HandleIsLookingForAJobValidation;
                }
                RaisePropertyChanged(() => IsLookingForAJob);
                RaisePropertyChanged(() => IsLookingForAJobErrorMessage);
            }
        }

        public virtual void HandleIsLookingForAJobValidation(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ValidableField<StatusChangeAnswerState>.ErrorMessage))
            {
                RaisePropertyChanged(() => IsLookingForAJobErrorMessage);
            }
        }

        public string IsLookingForAJobErrorMessage => IsLookingForAJob == null ? string.Empty : IsLookingForAJob.ErrorMessage;

        public string IsLookingForAJobSelectorMessage => AppResources.StatusChangeDeclarationIsLookingForAJobLabel;

        public ExclusiveCommand GoToSummaryCommand => _goToSummaryCommand ?? (_goToSummaryCommand = new ExclusiveCommand(async () =>
        {
            TrackGoToSummary();
            await ValidateAndGoToSummary();
        }));

        /// <summary>
        /// Records the continue click of the concrete form.
        /// </summary>
        protected virtual void TrackGoToSummary()
        {
        }

        /// <summary>
        /// Validates the whole declaration, which shows the error of each invalid field; the
        /// summary opens only when every field is valid.
        /// </summary>
        protected async Task ValidateAndGoToSummary()
        {
            StatusChange.Declaration.Validate();
            if (StatusChange.Declaration.IsValid)
            {
                await NavigationService.NavigateTo("StatusChangeSummaryPage", true, false, StatusChange);
            }
        }
    }
}

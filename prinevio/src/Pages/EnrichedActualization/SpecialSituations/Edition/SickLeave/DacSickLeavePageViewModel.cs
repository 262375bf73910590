/*
 * Drives the add and edit page for one sick-leave entry. InitWithParams builds a working copy of
 * the answer detail plus a snapshot of it. The date and flag properties read and write through
 * that copy, and handlers subscribed to the copy relay its change events to the page. Submit
 * validates the copy and writes it into the statement's Sick detail, delete resets that detail to
 * defaults, and back asks for confirmation only when the copy differs from the snapshot. Each exit
 * that completes navigates back first and then clears the working copy.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.DatePage;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.SickLeave
{
	public class DacSickLeavePageViewModel : PeViewModelBase, IDacSituationDatePageViewModel, IDacSickLeavePageViewModel
	{
		private readonly IEnrichedActualizationModel _model;
		private readonly IEnrichedActualizationPopupService _popupService;
		private readonly IDacSickLeavePageTracker _tracker;

		private ISickAndBirthStatement _question;

		private SickAndBirthAnswerDetail _answerDetail;
		/// <summary>
		/// Snapshot taken at initialisation; GoBack compares it with the working copy to decide
		/// whether unsaved edits need a confirmation popup.
		/// </summary>
		private SickAndBirthAnswerDetail _initialAnswerDetail;

		public DacSickLeavePageViewModel(ISessionManager session, ILoginNavigationService navigationService, IEnrichedActualizationModel model,
			IEnrichedActualizationPopupService popupService, IDacSickLeavePageTracker tracker)
			: base(session, navigationService)
		{
			_model = model;
			_popupService = popupService;
			_tracker = tracker;
		}

		private ICommand _submitCommand;

		/// <summary>
		/// Created lazily once. The entry is written to the statement only if the whole detail
		/// passes validation; otherwise the page stays open.
		/// </summary>
		public ICommand SubmitCommand => _submitCommand ?? (_submitCommand = new ExclusiveCommand(async () =>
		{
			AnswerDetail.Validate();

			if (AnswerDetail.IsValid)
			{
				Commit();
				await CleanAndGoBack();
			}
		}));

		private ICommand _deleteCommand;

		public ICommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new ExclusiveCommand(async () =>
		{
			// Deletion does not remove the Sick detail: after the user confirms, Delete resets it
			// to default values.
			if (await _popupService.ShowDetailDeletionConfirmationPopup())
			{
				Delete();
				await CleanAndGoBack();
			}
		}));

		public SickAndBirthAnswerDetail AnswerDetail
		{
			get => _answerDetail;
			// Moves the event subscriptions from the old detail and its start and end dates to the
			// new one, so a replaced or cleared detail is detached from these handlers. Assigning
			// the same instance skips both the rewiring and the notification.
			private set
			{
				if (ReferenceEquals(_answerDetail, value))
				{
					return;
				}

				if (_answerDetail != null)
				{
					_answerDetail.PropertyChanged -= HandleOnAnswerDetailPropertyChanged;

					if (_answerDetail.StartDate != null)
					{
						_answerDetail.StartDate.PropertyChanged -= HandleOnAnswerDetailStartDatePropertyChanged;
					}

					if (_answerDetail.EndDate != null)
					{
						_answerDetail.EndDate.PropertyChanged -= HandleOnAnswerDetailEndDatePropertyChanged;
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

					if (_answerDetail.EndDate != null)
					{
						_answerDetail.EndDate.PropertyChanged += HandleOnAnswerDetailEndDatePropertyChanged;
					}
				}
			}
		}

		public bool IsUserFemale { get; private set; }

		public bool IsModification { get; private set; }

		/// <summary>
		/// Always true for sick leave, so the shared date page always shows the end-date field.
		/// </summary>
		public bool IsEndDateVisible => true;

		public string Title
		{
			get
			{
				if (!IsModification)
				{
					return AppResources.EnrichedActualizationSpecialSituationsAddSituationTitle;
				}

				return AppResources.EnrichedActualizationSpecialSituationsEditSituationTitle;
			}
		}

		public string SubTitle => IsUserFemale
			? AppResources.EnrichedActualizationSickLeavePageSubTitle
			: AppResources.EnrichedActualisationSickLeaveMalePageSubTitle;

		public bool IsStartDateDefined
		{
			get => AnswerDetail?.IsStartDateDefined == true;
			// Writes through to the working detail. The guard skips a null detail and unchanged
			// values, so no redundant change notification is raised.
			set
			{
				if (AnswerDetail == null || AnswerDetail.IsStartDateDefined == value)
				{
					return;
				}

				AnswerDetail.IsStartDateDefined = value;
				RaisePropertyChanged(nameof(IsStartDateDefined));
			}
		}

		public bool IsEndDateDefined
		{
			get => AnswerDetail?.IsEndDateDefined == true;
			set
			{
				if (AnswerDetail == null || AnswerDetail.IsEndDateDefined == value)
				{
					return;
				}

				AnswerDetail.IsEndDateDefined = value;
				RaisePropertyChanged(nameof(IsEndDateDefined));
			}
		}

		public DateTime StartDate
		{
			// Falls back to default(DateTime) whenever the chain yields null, for example after
			// CleanAndGoBack has cleared AnswerDetail.
			get => AnswerDetail?.StartDate.Value ?? default(DateTime);
			set
			{
				if (AnswerDetail == null || AnswerDetail.StartDate.Value == value)
				{
					return;
				}

				AnswerDetail.StartDate.Value = value;
				RaisePropertyChanged(nameof(StartDate));
			}
		}

		public DateTime EndDate
		{
			get => AnswerDetail?.EndDate.Value ?? default(DateTime);
			set
			{
				if (AnswerDetail == null || AnswerDetail.EndDate.Value == value)
				{
					return;
				}

				AnswerDetail.EndDate.Value = value;
				RaisePropertyChanged(nameof(EndDate));
			}
		}

		public string StartDateLabel => AppResources.EnrichedActualizationSickAndPaternityLeaveStartDateLabel;

		public string StarDatePlaceholderText => AppResources.EnrichedActualizationSickAndPaternityLeaveStartDatePlaceholder;

		public string StartDateErrorMessage => AnswerDetail?.StartDate.ErrorMessage;

		public string EndDateErrorMessage => AnswerDetail?.EndDate.ErrorMessage;

		public void InitWithParams(object parameter)
		{
			// Parameters arrive typed as object; anything other than DacSickLeavePageInitParams,
			// including null, is rejected.
			if (!(parameter is DacSickLeavePageInitParams param))
			{
				throw new ArgumentException("Invalid initialization parameters.", nameof(parameter));
			}

			_question = param.Question;

			// The sex is passed explicitly because IsUserFemale is only assigned afterwards. A
			// non-null incoming detail marks the page as an edit, which switches the Title.
			InitializeAnswerDetail(param.AnswerDetail, param.IsUserFemale);

			IsUserFemale = param.IsUserFemale;
			IsModification = param.AnswerDetail != null;
		}

		private void InitializeAnswerDetail(SickAndBirthAnswerDetail initialAnswerDetail, bool isUserFemale)
		{
			// The type is chosen from the user's sex (a female user gets SickLeaveFemale) before
			// the incoming values are copied over or defaults are loaded.
			var answerDetail =
				new SickAndBirthAnswerDetail
				{
					Type = isUserFemale ? SickAndBirthAnswerDetailType.SickLeaveFemale : SickAndBirthAnswerDetailType.SickLeaveMale
				};

			if (initialAnswerDetail != null)
			{
				answerDetail.CopyFrom(initialAnswerDetail);
			}
			else
			{
				// A new entry takes its declaration period bounds from the current declaration
				// before default values are loaded.
				answerDetail.DeclarationPeriodStartDate = _model.CurrentDeclaration.DeclarationPeriodStartDate;
				answerDetail.DeclarationPeriodEndDate = _model.CurrentDeclaration.DeclarationPeriodEndDate;

				answerDetail.LoadDefaultValues();
			}

			// Taken after the values are filled in, so the snapshot reflects the starting state
			// the user sees.
			_initialAnswerDetail = new SickAndBirthAnswerDetail(answerDetail);

			// Assigned last, so the setter subscribes to a fully populated detail and raises
			// AnswerDetail only once.
			AnswerDetail = answerDetail;
		}

		public override void OnAppearing()
		{
			base.OnAppearing();
			_tracker.PageLaunched(this);
		}

		public override async Task GoBack()
		{
			// When there are pending edits, nothing happens unless the user confirms the
			// stop-process popup. With no edits, or no detail, the page closes at once, and
			// tracking is skipped when the detail is null.
			if (AnswerDetail != null && !AnswerDetail.Equals(_initialAnswerDetail))
			{
				if (await _popupService.ShowDetailStopProcessPopup())
				{
					_tracker.GoBackClicked(AnswerDetail.Type);
					await CleanAndGoBack();
				}
			}
			else
			{
				if (AnswerDetail != null)
				{
					_tracker.GoBackClicked(AnswerDetail.Type);
				}

				await CleanAndGoBack();
			}
		}

		private async Task CleanAndGoBack()
		{
			// Navigation runs first. Clearing AnswerDetail afterwards unsubscribes the handlers
			// and makes a later GoBack skip both the comparison and the tracking.
			await base.GoBack();

			AnswerDetail = null;
		}

		private void Commit()
		{
			// Copies the edited values into the statement's Sick detail and flags that detail as
			// modified.
			_question.Sick.CopyFrom(AnswerDetail);
			_question.Sick.IsModified = true;

			_tracker.LeaveModifiedClicked(AnswerDetail.Type);
		}

		private void Delete()
		{
			// AnswerDetail.Type still comes from the untouched working copy, because only the
			// statement's detail is reset.
			_question.Sick.LoadDefaultValues();

			_tracker.LeaveDeletedClicked(AnswerDetail.Type);
		}

		private void HandleOnAnswerDetailPropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			// Relays the detail's flag changes under the view model's own property names, which
			// are what the page binds to.
			if (args.PropertyName == nameof(AnswerDetail.IsStartDateDefined))
			{
				RaisePropertyChanged(() => IsStartDateDefined);
			}

			if (args.PropertyName == nameof(AnswerDetail.IsEndDateDefined))
			{
				RaisePropertyChanged(() => IsEndDateDefined);
			}
		}

		private void HandleOnAnswerDetailStartDatePropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			switch (args.PropertyName)
			{
				case nameof(AnswerDetail.StartDate.Value):
					RaisePropertyChanged(() => StartDate);
					break;

				// A change in either validity or message refreshes the displayed error text.
				case nameof(AnswerDetail.StartDate.IsValid):
				case nameof(AnswerDetail.StartDate.ErrorMessage):
					RaisePropertyChanged(() => StartDateErrorMessage);
					break;
			}
		}

		private void HandleOnAnswerDetailEndDatePropertyChanged(object sender, PropertyChangedEventArgs args)
		{
			switch (args.PropertyName)
			{
				case nameof(AnswerDetail.EndDate.Value):
					RaisePropertyChanged(() => EndDate);
					break;

				case nameof(AnswerDetail.EndDate.IsValid):
				case nameof(AnswerDetail.EndDate.ErrorMessage):
					RaisePropertyChanged(() => EndDateErrorMessage);
					break;
			}
		}

		/// <summary>
		/// Validates the start date, then re-runs end-date validation only while the end date is
		/// invalid. This lets an end-date error clear once the start date changes, without
		/// validating an end date that currently passes.
		/// </summary>
		public void ValidateStartDate()
		{
			if (AnswerDetail != null)
			{
				AnswerDetail.StartDate.Validate();

				if (!AnswerDetail.EndDate.IsValid)
				{
					AnswerDetail.EndDate.Validate();
				}
			}
		}

		/// <summary>
		/// Mirror of ValidateStartDate, with the roles of the two dates swapped.
		/// </summary>
		public void ValidateEndDate()
		{
			if (AnswerDetail != null)
			{
				AnswerDetail.EndDate.Validate();

				if (!AnswerDetail.StartDate.IsValid)
				{
					AnswerDetail.StartDate.Validate();
				}
			}
		}
	}
}

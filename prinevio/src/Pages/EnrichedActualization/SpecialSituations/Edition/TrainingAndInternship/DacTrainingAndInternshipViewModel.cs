/*
 * Holds the add and edit logic for a training or internship entry, together with its init
 * parameters and analytics tracker. InitWithParams records whether the entry is a training and
 * whether it is an edit, then builds a working copy of the detail and a snapshot of it. Submit
 * validates the copy and writes it into the statement's Training or Internship detail, delete
 * resets that detail, and back asks for confirmation only when the copy differs from the snapshot.
 * Each exit that completes navigates back and then clears the copy; the tracker logs these actions
 * with the whole view model.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.TrainingAndInternship;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Model.EnrichedActualization;
using SeldeTo.Analytics;
using Serilog;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.TrainingAndInternship
{
	/// <summary>
	/// A null AnswerDetail means a new entry. IsTraining selects whether the statement's Training
	/// or Internship detail is used.
	/// </summary>
	public class DacTrainingAndInternshipPageInitParams
	{
		public ITrainingAndInternshipStatement Question { get; set; }

		public bool IsTraining { get; set; }

		public TrainingAndInternshipAnswerDetail AnswerDetail { get; set; }
	}

	/// <summary>
	/// Unlike the sick-leave tracker, each event here carries the view model itself rather than a
	/// detail type.
	/// </summary>
	public class DacTrainingAndInternshipPageTracker : IDacTrainingAndInternshipPageTracker
	{
		public const string PageLaunchedKey = "DacTrainingAndInternshipPageTracker.pageLaunched";

		public const string GoBackKey = "DacTrainingAndInternshipPageTracker.goBack";

		public const string OnModifiedClickedKey = "DacTrainingAndInternshipPageTracker.onModifiedClickedKey";

		public const string OnDeleteClickedKey = "DacTrainingAndInternshipPageTracker.onDeleteClickedKey";

		private readonly IAnalyticsProxy _proxy;

		public DacTrainingAndInternshipPageTracker(
			IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}

		public virtual void PageLaunched(IDacTrainingAndInternshipViewModel vm)
		{
			_proxy.Screen(PageLaunchedKey, vm);
		}

		public void GoBackClicked(IDacTrainingAndInternshipViewModel vm)
		{
			_proxy.Event(GoBackKey, vm);
		}

		public void OnModifiedClicked(IDacTrainingAndInternshipViewModel vm)
		{
			_proxy.Event(OnModifiedClickedKey, vm);
		}

		public void OnDeleteClicked(IDacTrainingAndInternshipViewModel vm)
		{
			_proxy.Event(OnDeleteClickedKey, vm);
		}
	}

	public class DacTrainingAndInternshipViewModel : PeViewModelBase, IDacTrainingAndInternshipViewModel
	{
		public DacTrainingAndInternshipViewModel(
			ISessionManager session,
			ILoginNavigationService navigationService,
			IDacTrainingAndInternshipPageTracker tracker,
			IEnrichedActualizationModel model,
			IEnrichedActualizationPopupService popupService)
			: base(session, navigationService)
		{
			_tracker = tracker;
			_model = model;
			_popupService = popupService;
		}

		public override void OnAppearing()
		{
			base.OnAppearing();
			_tracker.PageLaunched(this);
		}

		private readonly IDacTrainingAndInternshipPageTracker _tracker;
		private readonly IEnrichedActualizationModel _model;
		private readonly IEnrichedActualizationPopupService _popupService;
		private ExclusiveCommand _submitCommand;

		private ExclusiveCommand _deleteCommand;
		private TrainingAndInternshipAnswerDetail _answerDetail;

		/// <summary>
		/// Snapshot that ConfirmAndGoBack compares with AnswerDetail to detect unsaved edits.
		/// </summary>
		private TrainingAndInternshipAnswerDetail _savedAnswerDetail;

		public void InitWithParams(DacTrainingAndInternshipPageInitParams initParams)
		{
			// These flags are set before AnswerDetail is assigned because the setter's NameLabel
			// notification reads IsTraining.
			IsModification = initParams.AnswerDetail != null;
			Question = initParams.Question;
			IsTraining = initParams.IsTraining;

			var newAnswer = new TrainingAndInternshipAnswerDetail();

			if (initParams.AnswerDetail != null)
			{
				newAnswer.CopyFrom(initParams.AnswerDetail);
			}
			else
			{
				// A new entry takes its declaration period bounds from the current declaration
				// before default values are loaded.
				newAnswer.DeclarationPeriodStartDate = _model.CurrentDeclaration.DeclarationPeriodStartDate;
				newAnswer.DeclarationPeriodEndDate = _model.CurrentDeclaration.DeclarationPeriodEndDate;

				newAnswer.LoadDefaultValues();
			}

			_savedAnswerDetail = new TrainingAndInternshipAnswerDetail(newAnswer);

			AnswerDetail = newAnswer;
		}

		public bool IsTraining { get; private set; }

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

		public string SubTitle
		{
			get
			{
				if (!IsTraining)
				{
					return AppResources.EnrichedActualizationInternshipPageSubTitle;
				}

				return AppResources.EnrichedActualizationTrainingPageSubTitle;
			}
		}

		/// <summary>
		/// Writes into Training when IsTraining is true and into Internship otherwise, marks that
		/// detail as modified, then refreshes the bindings.
		/// </summary>
		void Commit()
		{
			if (IsTraining)
			{
				Question.Training.CopyFrom(AnswerDetail);
				Question.Training.IsModified = true;
			}
			else
			{
				Question.Internship.CopyFrom(AnswerDetail);
				Question.Internship.IsModified = true;
			}

			UpdateScreen();
		}

		/// <summary>
		/// The tracker records the modification only after a successful commit; an invalid detail
		/// leaves the page open.
		/// </summary>
		public ExclusiveCommand SubmitCommand => _submitCommand ?? (_submitCommand = new ExclusiveCommand(async () =>
		{
			AnswerDetail.Validate();

			if (AnswerDetail.IsValid)
			{
				Commit();
				_tracker.OnModifiedClicked(this);
				await CleanAndGoBack();
			}
		}));

		public override Task GoBack()
		{
			return ConfirmAndGoBack();
		}

		private async Task CleanAndGoBack()
		{
			// Navigates back before clearing the working copy, so later back calls take the
			// no-detail path.
			await NavigationService.GoBack(true);

			AnswerDetail = null;
		}

		async Task ConfirmAndGoBack()
		{
			// With no working copy there is nothing to compare, so the page closes without a
			// popup.
			if (AnswerDetail == null)
			{
				_tracker.GoBackClicked(this);
				await CleanAndGoBack();
				return;
			}

			// When there are pending edits, the page closes only if the user confirms the
			// stop-process popup; otherwise it stays as it is.
			if (!_savedAnswerDetail.Equals(AnswerDetail))
			{
				if (await _popupService.ShowDetailStopProcessPopup())
				{
					_tracker.GoBackClicked(this);
					await CleanAndGoBack();
				}
			}
			else
			{
				_tracker.GoBackClicked(this);
				await CleanAndGoBack();
			}
		}

		public bool IsModification { get; private set; }

		/// <summary>
		/// Re-raises IsModification and SubmitCommand so that bindings re-read them after a commit.
		/// </summary>
		public void UpdateScreen()
		{
			RaisePropertyChanged(() => IsModification);
			RaisePropertyChanged(() => SubmitCommand);
		}

		public ExclusiveCommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new ExclusiveCommand(async () =>
		{
			// As with submit, the chosen detail is reset to defaults rather than removed; the
			// action is then logged and the page closes.
			if (await _popupService.ShowDetailDeletionConfirmationPopup())
			{
				if (IsTraining)
				{
					Question.Training.LoadDefaultValues();
				}
				else
				{
					Question.Internship.LoadDefaultValues();
				}

				_tracker.OnDeleteClicked(this);
				await CleanAndGoBack();
			}
		}));

		public ITrainingAndInternshipStatement Question { get; private set; }

		public TrainingAndInternshipAnswerDetail AnswerDetail
		{
			get => _answerDetail;
			// Unlike the sick-leave version, no event handlers are wired here; the setter only
			// notifies AnswerDetail and NameLabel.
			set
			{
				if (ReferenceEquals(_answerDetail, value))
				{
					return;
				}
				_answerDetail = value;
				RaisePropertyChanged(() => AnswerDetail);
				RaisePropertyChanged(() => NameLabel);
			}
		}

		public string NameLabel =>
			IsTraining ? AppResources.EnrichedActualizationTrainingNameLabel : AppResources.EnrichedActualizationInternshipNameLabel;
	}
}

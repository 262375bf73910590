/*
 * Drives the job-search categories step of the current declaration: Init clones the stored
 * question statement into Question and builds one row per category from the referential. Selecting
 * a row opens a questions page, whose edited answer comes back through UpdateCategory. Edits build
 * up only in the clone. IsModified compares the clone with the stored statement to decide whether
 * leaving needs the finish-later popup and whether Save has to call the model. Save then moves to
 * the next page or back, and turns blocking or retryable errors into popups, reporting each step
 * to the tracker. Init must run before the commands or GoBack, because they read Question and
 * CategoryViewModels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Model.EnrichedActualization.Steps;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyJobSearch;
using prinevio.Sources.Model.JobProfile;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Categories.Components;
using prinevio.Sources.Pages.EnrichedActualization.Utils;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Exceptions;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using NormeZo.Utils.Clonables;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Commands;
using SeldeTo.Core.ActionsManager;
using SeldeTo.Core.Component.Navigation;
using static prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Utils.MyJobSearchUtils;
namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Categories {
	public class DacMyJobSearchCategoriesViewModel : PeViewModelBase, IDacMyJobSearchCategoriesViewModel {
		static readonly NormeZo.LoggerFacade.ILogger LOGGER = NormeZo.LoggerFacade.Log.ForContext<DacMyJobSearchCategoriesViewModel>();

		readonly IEnrichedActualizationModel _model;
		readonly IJobSearchContext _jobSearchContext;
		readonly IModalActionsManager _modalActionsManager;
		readonly IJobProfileManager _jobProfileManager;
		readonly IEnrichedActualizationPopupService _popupService;
		readonly IDacMyJobSearchCategoriesPageTracker _tracker;

		ICommand _continueCommand;
		ICommand _helpCommand;
		ICommand _selectCategoryCommand;
		/// <summary>
		/// Backing field for TextValidationButton, changed only through its setter so change
		/// notification fires.
		/// </summary>
		string _textValidationButton;

		public DacMyJobSearchCategoriesViewModel(ISessionManager session, ILoginNavigationService navigationService, IEnrichedActualizationModel model, IJobSearchContext jobSearchContext, IModalActionsManager modalActionsManager, IJobProfileManager jobProfileManager, IEnrichedActualizationPopupService popupService, IDacMyJobSearchCategoriesPageTracker tracker) : base(session, navigationService) {
			_model = model;
			_jobSearchContext = jobSearchContext;
			_modalActionsManager = modalActionsManager;
			_jobProfileManager = jobProfileManager;
			_popupService = popupService;
			_tracker = tracker;
			// Formatted once here from the declaration's period start date, and not refreshed
			// afterwards.
			HeaderMessage = string.Format(AppResources.DacMyJobSearchCategoriesHeader, _model.CurrentDeclaration.DeclarationPeriodStartDate);
		}

		public void Init() {
			_tracker.PageLaunched(this);
			_jobProfileManager.DisplayJobProfileScreenIfNeeded();
			// Normalizes the stored statement in place before cloning, so the clone starts from
			// the same normalized state as the baseline that IsModified later compares it to.
			if (Declaration.MyJobSearchActions.QuestionStatement.AnswerDetail != null) {
				InitializeAnswerDetail(_model.MyJobSearchReferential.Categories, Declaration.MyJobSearchActions.QuestionStatement.AnswerDetail);
			}
			// Edits go to this clone, which leaves the stored statement untouched as the baseline
			// for IsModified.
			Question = Declaration.MyJobSearchActions.QuestionStatement.Clone();
			// An empty dictionary replaces null, so row building and category selection can call
			// TryGetValue without null checks.
			if (Question.AnswerDetail == null) {
				Question.AnswerDetail = new JobSearchAnswerDetailDictionary();
			}
			UpdateTextValidationButton();
			CategoryViewModels = CreateCategoryViewModels();
		}

		public override async Task GoBack() {
			// An unmodified page leaves at once. A modified one asks the user first: save and quit
			// goes through Save(false), which navigates back itself, and closing the popup keeps
			// the user on the page.
			if (IsModified()) {
				switch (await _popupService.ShowFinishLaterPopup(Declaration.ActualizationEndDate)) {
                    case FinishLaterPopupResult.SaveAndQuit:
                        _tracker.ClosePopupSaveAndQuitClicked(this);
                        await Save(false);
                        break;
                    case FinishLaterPopupResult.QuitWithoutSaving:
                        _tracker.ClosePopupQuitWithoutSavingClicked(this);
                        await base.GoBack();
                        break;
                    default:
                        _tracker.ClosePopupCloseClicked(this);
                        break;
                }
			}
			else {
				_tracker.GoBackClicked(this);
				await base.GoBack();
			}
		}

		/// <summary>
		/// Builds rows in the referential's order. A non-editable category is shown only when it
		/// already has an answer. For example, three categories with one non-editable and
		/// unanswered give two rows, and each row's count comes from GetCountCompleted, or 0 when
		/// there is no answer.
		/// </summary>
		List<ICategoryViewModel> CreateCategoryViewModels() {
			var categoryViewModels = new List<ICategoryViewModel>();
			foreach (var category in _model.MyJobSearchReferential.Categories.Values) {
				Question.AnswerDetail.TryGetValue(category.Code, out var answerDetail);
				if (category.IsNotEditable && answerDetail == null) {
					continue;
				}
				var nbCompletedQuestions = answerDetail != null ? answerDetail.GetCountCompleted() : 0;
				categoryViewModels.Add(new CategoryViewModel(category, nbCompletedQuestions, SelectCategoryCommand));
			}
			return categoryViewModels;
		}

		public async Task Save(bool validateAndSave) {
			try {
				// The model is called when there are unsaved edits or when the step is not yet
				// VALIDATE. Otherwise the save call is skipped, but tracking and navigation still
				// run.
				if (IsModified() || !Equals(_model.CurrentDeclaration.MyJobSearchActions.StepStatus, EnrichedActualizationStepStatus.VALIDATE)) {
					await _modalActionsManager.ExecuteModalAction(() => _model.SaveJobSearch(Question, validateAndSave), AppResources.EnrichedActualizationSaveLoadingMessage);
				}
				if (validateAndSave) {
					_tracker.ContinueClicked(this);
				}
				_tracker.JobSearchSaved(this, true);
				// A plain save goes back. A validating save goes to the other-actions page when it
				// is visible, else to the incoherences page when there are any, else back.
				if (!validateAndSave) {
					await NavigationService.GoBack(true);
				}
				else if (IsMyOtherActionsPageVisible(Declaration)) {
					await NavigationService.NavigateTo("DacMyOtherActionsPage", true, false);
				}
				else if (!Declaration?.Incoherences.IsNullOrEmpty() ?? false) {
					await NavigationService.NavigateTo("EnrichedActualizationIncoherencesPage", true, false);
				}
				else {
					await NavigationService.GoBack(true);
				}
			}
			catch (DacBlockingErrorException dacex) {
				LOGGER.Error($"{nameof(DacMyJobSearchCategoriesViewModel)}->{nameof(ContinueCommand)} Save MyJobSearchCategories error : ", dacex);
                _tracker.SaveJobSearchHadError(this);
				var result = await _popupService.ShowBlockingErrorPopup(dacex.DacErrorLabel);
				_tracker.BlockingErrorPopupClosed(this, result);
			}
			catch (System.Exception ex) {
				// After the session has ended no popup is shown and the method returns quietly.
				if (!IsLoggedIn) {
					LOGGER.Debug("Session has expired. The application will go back to root.");
					return;
				}
				LOGGER.Error($"{nameof(DacMyJobSearchCategoriesViewModel)}->{nameof(ContinueCommand)} Save MyJobSearchCategories error : ", ex);
                _tracker.SaveJobSearchHadError(this);
                switch (await _popupService.ShowSaveErrorPopup()) {
                    case RetryPopupResult.Retry:
                        // Retry re-enters Save with the same flag, so each further failure shows
                        // this popup again.
                        await Save(validateAndSave);
                        break;
                    case RetryPopupResult.ExitWithoutSaving:
                        _tracker.JobSearchSaved(this, false);
                        // Uses base.GoBack directly, so the finish-later popup of this class's
                        // GoBack is not shown again.
                        await base.GoBack();
                        break;
                    case RetryPopupResult.Cancel:
                        break;
                }
			}
		}

		/// <summary>
		/// Callback from the questions page. The entry is removed first so Add cannot hit a
		/// duplicate key. It is put back only when it has details, so a category emptied on that
		/// page drops out of Question. The matching row's count and the button text are then
		/// refreshed, and a missing row is ignored.
		/// </summary>
		public void UpdateCategory(IJobSearchAnswerDetail answerDetail) {
			if (Question.AnswerDetail == null) {
				Question.AnswerDetail = new JobSearchAnswerDetailDictionary();
			}
			Question.AnswerDetail.Remove(answerDetail.Code);
			if (answerDetail.Details.Count > 0) {
				Question.AnswerDetail.Add(answerDetail.Code, answerDetail);
			}
			var categoryViewModel = CategoryViewModels.FirstOrDefault(item => item.Category.Code == answerDetail.Code);
			categoryViewModel?.UpdateTextNbCompletedQuestions(answerDetail.GetCountCompleted());
			UpdateTextValidationButton();
		}

		void UpdateTextValidationButton() {
			// Any category with at least one completed question selects the continue label. No
			// answers, or all counts at zero, give the no-modification label.
			var hasCountCompletedSuperiorToZero = Question.AnswerDetail != null && Question.AnswerDetail.Any(entry => entry.Value.GetCountCompleted() > 0);
			TextValidationButton = hasCountCompletedSuperiorToZero ? AppResources.EnrichedActualizationMyActivitiesContinueButtonLabel : AppResources.DacMyJobSearchCategoriesPageValidateNoModificationButtonLabel;
		}

		/// <summary>
		/// Walks the stored answers alongside the referential tree, matching them by Code. Null
		/// answers and answers without a referential entry are skipped. Child details are handled
		/// recursively before the node itself is normalized.
		/// </summary>
		void InitializeAnswerDetail(IDictionary<string, IReferentialDetail> referentials, JobSearchAnswerDetailDictionary answerDetails) {
			foreach (var entries in answerDetails) {
				var answerDetail = entries.Value;
				if (answerDetail == null) {
					continue;
				}
				referentials.TryGetValue(answerDetail.Code, out var referentialDetail);
				if (referentialDetail == null)
                {
                    continue;
                }
				if (referentialDetail.Details != null && answerDetail.Details != null) {
					InitializeAnswerDetail(referentialDetail.Details, answerDetail.Details);
				}
				FixEmptyAttribute(answerDetail, referentialDetail);
			}
		}

		void FixEmptyAttribute(IJobSearchAnswerDetail detail, IReferentialDetail referential) {
			// An empty attribute collection becomes null only when the referential has no
			// attribute; a non-empty collection, or a referential with attributes, is kept.
			if (detail.Attributes != null && detail.Attributes.Count == 0 && !referential.HasAttribute()) {
				detail.Attributes = null;
			}
		}

		bool IsModified() {
			// Relies on the statement's Equals to compare the edited clone with the stored
			// statement.
			return !Question.Equals(Declaration.MyJobSearchActions.QuestionStatement);
		}

		/// <summary>
		/// Each command is created on first access and reused afterwards.
		/// </summary>
		public ICommand ContinueCommand => _continueCommand ?? (_continueCommand = new ExclusiveCommand(() => Save(true)));

		public ICommand HelpCommand => _helpCommand ?? (_helpCommand = new ExclusiveCommand(() => {
			_tracker.HelpClicked(this);
			_popupService.ShowMyJobSearchHelpPopup();
		}));

		public ICommand SelectCategoryCommand => _selectCategoryCommand ?? (_selectCategoryCommand = new ExclusiveCommand<IReferentialDetail>(async category => {
			_tracker.CategorySelected(this, category);
			// The chosen category is stored in the shared job-search context before navigating.
			_jobSearchContext.Category = category;
			if (!Question.AnswerDetail.TryGetValue(category.Code, out var answerDetailToEdit)) {
				// An unanswered category gets a fresh detail holding only its code. It joins
				// Question only if UpdateCategory later receives it back with details.
				answerDetailToEdit = new JobSearchAnswerDetail(category.Code, null, null, null);
			}

			// UpdateCategory is passed as the callback that returns the edited answer to this
			// page.
			await NavigationService.NavigateTo("DacMyJobSearchQuestionsPage", true, false, answerDetailToEdit, (Action<IJobSearchAnswerDetail>) UpdateCategory);
		}));

		public string PageTitle => string.Format(AppResources.DacMyJobSearchPageTitle, DacStepUtils.GetMyJobSearchStepNumber());

		public IEnrichedActualizationDeclaration Declaration => _model.CurrentDeclaration;

		public System.DateTime ExpiryDate => Declaration.DeclarationPeriodEndDate;

		public string HeaderMessage { get; }

		public IMyJobSearchStatement Question { get; private set; }

		public List<ICategoryViewModel> CategoryViewModels { get; private set; }

		public string TextValidationButton {
			get => _textValidationButton;
            set {
				// PropertyChanged is raised only when the text actually changes.
				if (!string.Equals(_textValidationButton, value)) {
					_textValidationButton = value;
					RaisePropertyChanged();
				}
			}
		}
	}
}

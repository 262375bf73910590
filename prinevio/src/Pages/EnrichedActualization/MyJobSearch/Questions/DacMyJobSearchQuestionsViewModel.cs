/*
 * Drives the page that lists the questions of the current job search category. Init clones the
 * given answer and builds one cell view model per category question, matching answers by question
 * code. Selecting a cell routes by question kind to a details page, an attributes popup, a contest
 * toggle for preloaded answers, or a plain on/off toggle. Each change edits the clone, rebuilds
 * the affected cell through RefreshItem and passes the whole clone to the callback given to Init.
 * Init must run before the commands are used, since it creates both the clone and the cell list.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;
using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Component.PopupPages;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Utils;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Questions
{
	public class DacMyJobSearchQuestionsViewModel : PeViewModelBase, IDacMyJobSearchQuestionsViewModel
	{
		private readonly IJobSearchContext _jobSearchContext;
		private readonly IDetailCellViewModelFactory _cellViewModelFactory;
		private readonly IPopupPageManager _popupPageManager;
		private readonly IDacMyJobSearchQuestionsPageTracker _tracker;

		private readonly IEnrichedActualizationPopupService _popupService;

		private ICommand _selectQuestionCommand;
		private ICommand _validateCommand;
		/// <summary>
		/// Callback from Init that receives the whole cloned answer after each change; it may be
		/// null, hence the ?.Invoke calls.
		/// </summary>
		private Action<IJobSearchAnswerDetail> _detailUpdated;

		public IReferentialDetail Category => _jobSearchContext.Category;

		public string ColorCategory { get; private set; }
		public string IconCategory { get; private set; }

		public IJobSearchAnswerDetail AnswerDetail { get; private set; }
		public IObservableList<IDetailCellViewModel> ItemViewModels { get; private set; }

		public DacMyJobSearchQuestionsViewModel(
			ISessionManager session,
			ILoginNavigationService navigationService,
			IJobSearchContext jobSearchContext,
			IDetailCellViewModelFactory cellViewModelFactory,
			IPopupPageManager popupPageManager,
			IDacMyJobSearchQuestionsPageTracker tracker, 
			IEnrichedActualizationPopupService popupService)
			: base(session, navigationService)
		{
			_jobSearchContext = jobSearchContext;
			_cellViewModelFactory = cellViewModelFactory;
			_popupPageManager = popupPageManager;
			_tracker = tracker;
			_popupService = popupService;
		}

		public void Init(
			IJobSearchAnswerDetail answerDetail,
			Action<IJobSearchAnswerDetail> detailUpdated)
		{
			// The page edits this clone rather than the instance passed in, and changes reach the
			// caller only through detailUpdated.
			AnswerDetail = answerDetail.Clone();
			_detailUpdated = detailUpdated;
			ColorCategory = MyJobSearchUtils.GetColorCategory(_jobSearchContext.Category.Code);
			IconCategory = MyJobSearchUtils.GetIconCategory(_jobSearchContext.Category.Code);
			ItemViewModels = new ObservableList<IDetailCellViewModel>();

			foreach (IReferentialDetail question in _jobSearchContext.Category.Details.Values)
			{
				// A question with no answer yet leaves questionDetail null, so its cell is created
				// with a null answer.
				AnswerDetail.Details.TryGetValue(question.Code, out var questionDetail);
				ItemViewModels.Add(CreateViewModel(question, questionDetail));
			}
		}

		public override void OnAppearing()
		{
			base.OnAppearing();
			_tracker.PageLaunched(this);
		}

		public override Task GoBack()
		{
			_tracker.GoBackClicked(this);
			return base.GoBack();
		}

		/// <summary>
		/// Callback handed to the details page and the attributes popups. The old entry for the
		/// code is always removed first, so an edited answer replaces the previous one instead of
		/// causing a duplicate key.
		/// </summary>
		public void UpdateQuestion(IJobSearchAnswerDetail answerDetail)
		{
			var answerDetailCode = answerDetail.Code;
			AnswerDetail.Details.Remove(answerDetailCode);
            // Only an answer with attributes or sub-details is kept. For example, one with null
            // Attributes and zero Details drops the question from the answer, and its cell is
            // rebuilt with null.
            if(answerDetail.Attributes != null || answerDetail.Details.Count > 0) {
				AnswerDetail.Details.Add(answerDetailCode, answerDetail);
			}
			else {
				answerDetail = null;
			}
			RefreshItem(answerDetailCode, answerDetail);
			_detailUpdated?.Invoke(AnswerDetail);
		}

		private IDetailCellViewModel CreateViewModel(IReferentialDetail question, IJobSearchAnswerDetail answerDetail)
		{
			return _cellViewModelFactory.Create(question, answerDetail, SelectQuestionCommand);
		}

		private void RefreshItem(string itemCode, IJobSearchAnswerDetail answerDetail)
		{
			// Cells are matched by referential code, and a code missing from the list leaves it
			// unchanged.
			var index = ItemViewModels.FindIndex(itemViewModel => itemViewModel.Referential.Code == itemCode);
			if (index >= 0)
			{
				ItemViewModels[index] = CreateViewModel(ItemViewModels[index].Referential, answerDetail);
			}
		}

		private async Task SelectQuestion(IReferentialDetail questionReferential)
		{
			_tracker.QuestionSelected(this, questionReferential);
			_jobSearchContext.Question = questionReferential;

			// on a plusieurs types de questions : 
			// 1/Les postes : il ont des sous lments
			// 2/les attributes questions : que l'on a transform en details pour que tout soit identique
			// 3/tout le reste

			if (questionReferential.HasDetails())
			{
				await GoToDetailsPage(questionReferential.Code);
			}
			else if (questionReferential.HasAttribute())
			{
				await GoToAttributesPage(questionReferential.Code, questionReferential.Attribute.Type);
			}
			else
			{
				// Plain questions: a preloaded answer is contested or uncontested, an answer with
				// attributes opens its popup, and anything else toggles on or off.
				var answerDetail = AnswerDetail.GetDetailByCode(questionReferential.Code);
				if (answerDetail != null)
				{
					if (answerDetail.IsPreloaded)
					{
						await TogglePreloadedItem(questionReferential, answerDetail);
					}
					else if (answerDetail.HasAttributes())
					{
						// No attribute type is passed here, so the page key is looked up for
						// AttributeType.UNKNOWN.
						await GoToAttributesPage(answerDetail.Code);
					}
					else
					{
						ToggleItem(questionReferential);
					}
				}
				else
				{
					ToggleItem(questionReferential);
				}
			}
		}

		private Task GoToDetailsPage(string detailCode)
		{
			// Without an existing answer, the details page gets a fresh empty detail for this
			// code, which is stored only if UpdateQuestion receives it back with content.
			if (!AnswerDetail.Details.TryGetValue(detailCode, out var answerDetail))
			{
				answerDetail = new JobSearchAnswerDetail(detailCode, null, null, null);
			}

			return NavigationService.NavigateTo("DacMyJobSearchDetailsPage",
				true,
				false,
				answerDetail,
				(Action<IJobSearchAnswerDetail>)UpdateQuestion);
		}

		private async Task GoToAttributesPage(string attributeCode, AttributeType attributeType = AttributeType.UNKNOWN)
		{
			var popupPageKey = MyJobSearchUtils.GetAttributesPageKey(attributeType);
			// A type with no popup page key opens nothing.
			if (popupPageKey == null)
			{
				return;
			}

			// isUpdate tells the popup whether an answer already existed; a new answer starts with
			// an empty attribute list.
			var isUpdate = true;
			if (!AnswerDetail.Details.TryGetValue(attributeCode, out var answerDetailAttribute))
			{
				answerDetailAttribute = new JobSearchAnswerDetail(attributeCode, null, new List<IAnswerDetailAttribute>(), null);
				isUpdate = false;
			}
			// The attribute definition comes from the job search context, whose Question was set
			// in SelectQuestion.
			var attribute = _jobSearchContext.GetAttributeReferential().Attribute;
			var isRequired = MyJobSearchUtils.IsAttributeRequired(attribute, answerDetailAttribute.Attributes);
			// A required attribute is sent through NavigateToWithoutDisplaying instead of
			// NavigateTo, with the same arguments.
			if (!isRequired)
			{
				await _popupPageManager.NavigateTo(
					popupPageKey,
					answerDetailAttribute,
					isUpdate,
					(Action<IJobSearchAnswerDetail>) UpdateQuestion);
			}
			else
			{
				await _popupPageManager.NavigateToWithoutDisplaying(
					popupPageKey,
					answerDetailAttribute,
					isUpdate,
					(Action<IJobSearchAnswerDetail>) UpdateQuestion);

			}
		}

		private async Task TogglePreloadedItem(IReferentialDetail referential, IJobSearchAnswerDetail answer)
		{
			var itemCode = referential?.Code;
			// Taps are ignored in non-editable categories or when the code is null.
			if (_jobSearchContext.Category.IsNotEditable || itemCode == null)
			{
				return;
			}

			// Cancelling an existing contestation needs no confirmation. Starting one asks through
			// the contest popup, and a declined popup changes nothing.
			var isUpdate = answer.IsContested;
			bool confirmed = isUpdate ||
							 await _popupService.ShowQuestionContestConfirmationPopup();
				
			if (confirmed)
			{
				// The flag is flipped on the answer stored in the clone and copied to each of its
				// attributes. For example, an uncontested answer becomes contested along with all
				// its attributes.
				answer.IsContested = !answer.IsContested;
				answer.Attributes.ForEach(attribute =>
				{
					attribute.IsContested = answer.IsContested;
				});
				// The new state picks the event: true tracks a contest, false a cancellation.
				TrackContestation(answer.IsContested);
				RefreshItem(itemCode, answer);
				_detailUpdated?.Invoke(AnswerDetail);
			}
		}

		private void TrackContestation(bool isContested)
		{
			if (isContested)
			{
				_tracker.ContestClicked(this);
			}
			else
			{
				_tracker.CancelContestationClicked(this);
			}
		}

		private void ToggleItem(IReferentialDetail item)
		{
			var itemCode = item?.Code;
			if (_jobSearchContext.Category.IsNotEditable || itemCode == null)
			{
				return;
			}

			// questionItem stays null when the answer is removed, so the rebuilt cell shows no
			// answer.
			JobSearchAnswerDetail questionItem = null;
			if (AnswerDetail.Details.ContainsKey(itemCode))
			{
				AnswerDetail.Details.Remove(itemCode);
			}
			else
			{
				questionItem = new JobSearchAnswerDetail(itemCode, null, null, null);
				AnswerDetail.Details.Add(questionItem.Code, questionItem);
			}
			RefreshItem(itemCode, questionItem);
			_detailUpdated?.Invoke(AnswerDetail);
		}

		/// <summary>
		/// Created once on first access and handed to every cell by CreateViewModel; it passes the
		/// tapped cell's referential to SelectQuestion.
		/// </summary>
		public ICommand SelectQuestionCommand => _selectQuestionCommand ?? (_selectQuestionCommand =
																				new ExclusiveCommand<IDetailCellViewModel>(
																					 cellViewModel => SelectQuestion(
																						cellViewModel.Referential)));

		/// <summary>
		/// Continue only tracks and navigates back, because each edit was already passed to the
		/// callback when it happened.
		/// </summary>
		public ICommand ValidateCommand => _validateCommand ?? (_validateCommand = new ExclusiveCommand(() =>
		{
			_tracker.ContinueClicked(this);
			return base.GoBack();
		}));
	}
}

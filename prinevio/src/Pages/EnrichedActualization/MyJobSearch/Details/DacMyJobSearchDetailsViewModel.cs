/*
 * Drives the details page of one job search question: it builds one cell per referential detail,
 * handles cell taps, and keeps a local answer object in step with the cells. Init must run before
 * anything else, because it sets AnswerDetail, the update callback and ItemViewModels, which the
 * other methods use. A tap goes through SelectDetailCommand to SelectDetail, which either opens an
 * attribute popup page, toggles contestation of a preloaded answer, or turns the answer on or off.
 * After each change the affected cell is rebuilt by RefreshItem and the whole AnswerDetail is
 * reported through the callback given to Init, while the steps are also reported to the page
 * tracker.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;
using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Utils;
using prinevio.Sources.Pages.Component.PopupPages;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using NormeZo.Utils.Clonables;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Details
{
    public class DacMyJobSearchDetailsViewModel : PeViewModelBase, IDacMyJobSearchDetailsViewModel
    {
        private readonly IJobSearchContext _jobSearchContext;
        private readonly IDetailCellViewModelFactory _cellViewModelFactory;
        private readonly IPopupPageManager _popupPageManager;
        private readonly IDacMyJobSearchDetailsPageTracker _tracker;
        private readonly IEnrichedActualizationPopupService _popupService;

        private ICommand _selectDetailCommand;
        private ICommand _validateCommand;
        /// <summary>
        /// Set by Init; receives the whole AnswerDetail after each change, not only the detail that
        /// changed.
        /// </summary>
        private Action<IJobSearchAnswerDetail> _detailUpdated;

        public IReferentialDetail Question => _jobSearchContext.Question;
        public string ColorCategory { get; private set; }
        public string IconCategory { get; private set; }
        public IJobSearchAnswerDetail AnswerDetail { get; private set; }
        public IObservableList<IDetailCellViewModel> ItemViewModels { get; private set; }

        public DacMyJobSearchDetailsViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IJobSearchContext jobSearchContext,
            IDetailCellViewModelFactory cellViewModelFactory,
            IPopupPageManager popupPageManager,
            IDacMyJobSearchDetailsPageTracker tracker,
            IEnrichedActualizationPopupService popupService) : base(session, navigationService)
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
            // Edits are made on the object returned by Clone, not on the argument, so the caller
            // sees them only through detailUpdated.
            AnswerDetail = answerDetail.Clone();
            _detailUpdated = detailUpdated;

            ColorCategory = MyJobSearchUtils.GetColorCategory(_jobSearchContext.Category.Code);
            IconCategory = MyJobSearchUtils.GetIconCategory(_jobSearchContext.Category.Code);

            ItemViewModels = new ObservableList<IDetailCellViewModel>();
            // One cell per referential detail, in the order the question's Details enumerates; a
            // detail with no recorded answer gets a null answer, which is passed to the factory as
            // is.
            foreach (IReferentialDetail referential in _jobSearchContext.Question.Details.Values)
            {
                IJobSearchAnswerDetail detail;
                if (!AnswerDetail.Details.TryGetValue(referential.Code, out detail))
                {
                    detail = null;
                }
                ItemViewModels.Add(CreateViewModel(referential, detail));
            }
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // Tracks the screen view after the base class has handled appearing.
            _tracker.PageLaunched(this);
        }

        public override Task GoBack()
        {
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }

        /// <summary>
        /// Callback given to attribute popup pages. A detail whose Attributes is null counts as
        /// removed: it is dropped from AnswerDetail and its cell is rebuilt with a null answer.
        /// </summary>
        public void SaveDetail(IJobSearchAnswerDetail answerDetail)
        {
            string code = answerDetail.Code;
            // Removing first means Add never meets an existing key when the same detail is saved a
            // second time.
            AnswerDetail.Details.Remove(code);
            if (answerDetail.Attributes != null)
            {
                AnswerDetail.Details.Add(code, answerDetail);
            } else
            {
                answerDetail = null;
            }
            RefreshItem(code, answerDetail);
            _detailUpdated?.Invoke(AnswerDetail);
        }

        private IDetailCellViewModel CreateViewModel(IReferentialDetail question, IJobSearchAnswerDetail answerDetail)
        {
            return _cellViewModelFactory.Create(question, answerDetail, SelectDetailCommand);
        }

        /// <summary>
        /// Finds the cell by referential code and replaces it with a newly built cell at the same
        /// index; an unknown code does nothing.
        /// </summary>
        private void RefreshItem(string itemCode, IJobSearchAnswerDetail answerDetail)
        {
            int itemIndex = ItemViewModels.FindIndex(itemViewModel =>
                itemViewModel.Referential.Code == itemCode);

            if (itemIndex >= 0)
            {
                ItemViewModels[itemIndex] = CreateViewModel(ItemViewModels[itemIndex].Referential, answerDetail);
            }
        }

        /// <summary>
        /// Decision order: a referential with an attribute always opens its attribute page with the
        /// referential's type; otherwise a preloaded answer toggles contestation, an answer with
        /// attributes opens the attribute page with the default UNKNOWN type, and anything else
        /// toggles the answer.
        /// </summary>
        private async Task SelectDetail(IReferentialDetail detailReferential)
        {
            _tracker.DetailSelected(this, detailReferential);
            _jobSearchContext.Detail = detailReferential;

            if (detailReferential.HasAttribute())
            {
                await GoToAttributesPage(detailReferential.Code, detailReferential.Attribute.Type);
                return;
            }
            IJobSearchAnswerDetail answer = AnswerDetail.GetDetailByCode(detailReferential.Code);
            if (answer != null)
            {
                if (answer.IsPreloaded)
                {
                    await TogglePreloadedItem(detailReferential, answer);
                    return;
                }
                if (answer.HasAttributes())
                {
                    // answer detail with attribute
                    await GoToAttributesPage(answer.Code);
                    return;
                }
            }
            // default
            ToggleItem(detailReferential);
        }

        private async Task GoToAttributesPage(string attributeCode, AttributeType attributeType = AttributeType.UNKNOWN)
        {
            string pageKey = MyJobSearchUtils.GetAttributesPageKey(attributeType);
            // With no page key for this attribute type, the tap has no effect.
            if (pageKey == null)
            {
                return;
            }
            bool isExistingAnswer = true;
            IJobSearchAnswerDetail answerDetail;
            // When no answer is stored, the page receives a new detail with an empty attribute
            // list and isExistingAnswer set to false.
            if (!AnswerDetail.Details.TryGetValue(attributeCode, out answerDetail))
            {
                answerDetail = new JobSearchAnswerDetail(attributeCode, null, new List<IAnswerDetailAttribute>(), null);
                isExistingAnswer = false;
            }
            // Whether the attribute is required, given the answer's current attributes, only
            // chooses NavigateToWithoutDisplaying over NavigateTo; both pass SaveDetail as the
            // callback that brings the edited answer back.
            if (MyJobSearchUtils.IsAttributeRequired(_jobSearchContext.GetAttributeReferential().Attribute, answerDetail.Attributes))
            {
                await _popupPageManager.NavigateToWithoutDisplaying(pageKey, answerDetail, isExistingAnswer, (Action<IJobSearchAnswerDetail>)SaveDetail);
            } else
            {
                await _popupPageManager.NavigateTo(pageKey, answerDetail, isExistingAnswer, (Action<IJobSearchAnswerDetail>)SaveDetail);
            }
        }

        private async Task TogglePreloadedItem(IReferentialDetail referential, IJobSearchAnswerDetail answer)
        {
            string itemCode = referential?.Code;

            // Both toggles do nothing for a category marked not editable or for a detail without a
            // code.
            if (_jobSearchContext.Category.IsNotEditable || itemCode == null)
            {
                return;
            }
            
            // Short-circuit: removing an existing contestation needs no confirmation; only a new
            // contestation shows the popup.
            bool confirmed = answer.IsContested || await _popupService.ShowQuestionContestConfirmationPopup();

            if (confirmed)
            {
                // Example: an uncontested answer confirmed in the popup becomes contested, each
                // attribute is marked contested and ContestClicked is tracked; a second tap sets
                // them all back and tracks CancelContestationClicked without a popup.
                answer.IsContested = !answer.IsContested;
                answer.Attributes.ForEach(attribute =>
                {
                    attribute.IsContested = answer.IsContested;
                });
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
            string itemCode = item?.Code;

            if (_jobSearchContext.Category.IsNotEditable || itemCode == null)
            {
                return;
            }

            // Example: tapping an unanswered detail adds a new answer with null attributes and
            // rebuilds its cell with it; tapping it again removes the answer and rebuilds the cell
            // with null.
            IJobSearchAnswerDetail detail = null;
            if (AnswerDetail.Details.ContainsKey(itemCode))
            {
                AnswerDetail.Details.Remove(itemCode);
            }
            else
            {
                detail = new JobSearchAnswerDetail(itemCode, null, null, null);
                AnswerDetail.Details.Add(detail.Code, detail);
            }
            RefreshItem(itemCode, detail);
            _detailUpdated?.Invoke(AnswerDetail);
        }


        /// <summary>
        /// Created once and reused, so every cell built by CreateViewModel shares this one command
        /// instance.
        /// </summary>
        public ICommand SelectDetailCommand => _selectDetailCommand ?? (
            _selectDetailCommand = new ExclusiveCommand<IDetailCellViewModel>(itemViewModel =>
                SelectDetail(itemViewModel.Referential), "default"));

        /// <summary>
        /// Calls base.GoBack directly rather than the override above, so leaving through this
        /// command records ContinueClicked but not GoBackClicked.
        /// </summary>
        public ICommand ValidateCommand => _validateCommand ?? (
            _validateCommand = new ExclusiveCommand(() =>
                {
                    _tracker.ContinueClicked(this);
                    return base.GoBack();
                }, "default"));
    }
}

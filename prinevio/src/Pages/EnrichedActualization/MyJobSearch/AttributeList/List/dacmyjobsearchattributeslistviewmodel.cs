/*
 * Keeps an answer detail's attribute list and the observable list of cell view models shown for it
 * in step. Init reads the answers, sets CanAddAttribute and builds all cells; the edition and
 * contestation pages opened from the commands call back into SaveAttribute or DeleteAttribute.
 * Those change AnswerDetail.Attributes first and then patch only the matching cell instead of
 * rebuilding the list. Inserting or removing a cell is followed by reconciling the trailing "Add
 * New" cell, whose presence follows CanAddAttribute and whose label depends on whether any
 * attribute exists. Cells are ordered as plain attributes, one grouped preloaded-number cell, one
 * number cell, then the Add cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.DI;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Extensions.Collections;
using prinevio.Configuration.Sources.Constants;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Component.PopupPages;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.PreloadedNumber.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Utils;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.List
{
    /// <summary>
    /// Generic over the referential attribute type and the answer attribute type; TAnswer is what
    /// the edit command receives and what the edition page is configured with, while saves and
    /// deletes work on the wider IAnswerDetailAttribute.
    /// </summary>
    public abstract class DacMyJobSearchAttributesListViewModel<TRef, TAnswer> 
                          : DacMyJobSearchAttributesViewModel<TRef, TAnswer>, IDacMyJobSearchAttributesListViewModel
                            where TRef : class, IReferentialAttribute
                            where TAnswer : class, IAnswerDetailAttribute
    {
        /// <summary>
        /// Used here only to warn when no popup page key exists for an attribute type.
        /// </summary>
        private readonly ILogger Logger = Log.ForContext<DacMyJobSearchAttributesListViewModel<TRef, TAnswer>>();
        private readonly IAttributeCellViewModelFactory _cellViewModelFactory;
        private readonly IEnrichedActualizationPopupService _popupService;

        /// <summary>
        /// Set once in Init from whether any answer is preloaded and passed to every cell built by
        /// CreateCellViewModel; saves and deletes do not recompute it.
        /// </summary>
        private bool _hasPreloadedAttribute;
        private ICommand _addAttributeCommand;
        private ICommand _selectEditableAttributeCommand;
        private ICommand _selectPreloadedAttributeCommand;
        private ICommand _selectPreloadedNumberAttributeCommand;
        private bool _canAddAttribute;

        /// <summary>
        /// The index of a cell does not match the index of its attribute in
        /// AnswerDetail.Attributes, because number attributes are moved to the end and
        /// preloaded-number attributes share one cell.
        /// </summary>
        public IObservableList<IAttributeCellViewModel> AttributeCellViewModels { get; private set; }

        protected DacMyJobSearchAttributesListViewModel(ISessionManager session,
                                                        ILoginNavigationService navigationService,
                                                        IJobSearchContext jobSearchContext,
                                                        IEnrichedActualizationPopupService popupService,
                                                        IPopupPageManager popupPageManager,
                                                        IAttributeCellViewModelFactory cellViewModelFactory,
                                                        IDacMyJobSearchAttributesPageTracker tracker)
            : base(session, navigationService, jobSearchContext, popupService, popupPageManager, tracker)
        {
            _cellViewModelFactory = cellViewModelFactory;
            _popupService = popupService;
        }

        public override void Init(IJobSearchAnswerDetail answerDetail,
                                  bool isUpdateMode,
                                  Action<IJobSearchAnswerDetail> saveAttributesAction)
        {
            // Called before the steps below, which read AnswerDetail and the referential.
            base.Init(answerDetail, isUpdateMode, saveAttributesAction);

            _hasPreloadedAttribute = AnswerDetail.Attributes.Any(attribute => attribute.IsPreloaded);

            // Must be set before the cells are built, since BuildAttributesCellViewModels reads it
            // to decide which cell is last and whether to append the Add cell.
            CanAddAttribute = CanAddMoreAttributes();

            AttributeCellViewModels = BuildAttributesCellViewModels();
        }

        /// <summary>
        /// Builds the full cell list in one pass. Plain attributes get cells in their own order;
        /// preloaded-number attributes are collected into one grouped cell and a number attribute
        /// into one cell, both appended after the plain ones, followed by the Add cell when
        /// CanAddAttribute is true. If several number attributes exist, only the last one seen gets
        /// a cell.
        /// </summary>
        private IObservableList<IAttributeCellViewModel> BuildAttributesCellViewModels()
        {
            var viewModels = new ObservableList<IAttributeCellViewModel>();

            var preloadedNumberAttributes = new List<IPreloadedNumberAnswerDetailAttribute>();
            INumberAnswerDetailAttribute numberAttribute = null;

            // One-based position within AnswerDetail.Attributes, advanced for every attribute
            // including the skipped ones, so it can be compared with Count to spot the final
            // entry.
            var index = 1;
            foreach (var attribute in AnswerDetail.Attributes)
            {
                if (attribute is IPreloadedNumberAnswerDetailAttribute preloadedNumberAttribute)
                {
                    preloadedNumberAttributes.Add(preloadedNumberAttribute);
                    index++;
                    continue;
                }

                if (attribute is INumberAnswerDetailAttribute numberAnswerDetailAttribute)
                {
                    numberAttribute = numberAnswerDetailAttribute;
                    index++;
                    continue;
                }

                // A plain cell is last only when no Add cell follows, it is the final attribute
                // and no grouped or number cell was queued earlier. Example: attributes [A, B, C]
                // with CanAddAttribute false give C index 3 == Count 3, so C is last; if A were a
                // number attribute, C would not be, because the number cell is appended after it.
                var isLastItemCell = !CanAddAttribute && index == AnswerDetail.Attributes.Count && preloadedNumberAttributes.IsNullOrEmpty() && numberAttribute == null;
                viewModels.Add(CreateCellViewModel(attribute, isLastItemCell));
                index++;
            }

            if (!preloadedNumberAttributes.IsNullOrEmpty())
            {
                // The grouped cell is last unless a number cell or the Add cell follows it.
                var isLastItem = !CanAddAttribute && numberAttribute == null;
                viewModels.Add(new AttributePreloadedNumberCellViewModel(preloadedNumberAttributes,
                                                                         Referential.Attribute,
                                                                         SelectPreloadedNumberAttributeCommand,
                                                                         isLastItem));
            }

            if (numberAttribute != null)
            {
                var isLastItemCell = !CanAddAttribute;
                viewModels.Add(CreateCellViewModel(numberAttribute, isLastItemCell));
            }

            if (CanAddAttribute)
            {
                viewModels.Add(CreateAddNewAttributeCellViewModel());
            }

            return viewModels;
        }

        public void SaveAttribute(IAnswerDetailAttribute answer)
        {
            // Attributes are matched by Id, so an edited answer replaces the stored entry in place
            // while an unknown Id is treated as a new attribute.
            var index = AnswerDetail.Attributes.FindIndex(att => att.Id == answer.Id);
            if (index >= 0)
            {
                // Update item at index
                AnswerDetail.Attributes[index] = answer;
            }
            else
            {
                // Add New item
                AnswerDetail.Attributes.Add(answer);
                // Recomputed after an addition only; an in-place update leaves CanAddAttribute as
                // it was.
                CanAddAttribute = CanAddMoreAttributes();
            }

            // Runs after the model change so the cell and the Add cell reflect the new
            // CanAddAttribute.
            RefreshSavedItem(answer);
        }

        /// <summary>
        /// Replaces the existing cell for the answer, or inserts a new one just before the Add cell
        /// (or at the end when there is none) and then reconciles the Add cell, which is removed
        /// when this addition reached the limit.
        /// </summary>
        private void RefreshSavedItem(IAnswerDetailAttribute answer)
        {
            var index = FindAttributeViewModelIndexByAttributeId(answer.Id);

            // Update view model if it already exists in list
            if (index >= 0)
            {
                // Example: with no Add cell and three attributes shown in three cells, replacing
                // the cell at index 2 marks it last.
                var isLastItemCell = !CanAddAttribute && index == AnswerDetail.Attributes.Count - 1;
                AttributeCellViewModels[index] = CreateCellViewModel(answer, isLastItemCell);
                return;
            }

            // Insert view model before "Add New" attribute
            index = AttributeCellViewModels.LastOrDefault() is AddNewAttributeCellViewModel
                    ? AttributeCellViewModels.Count - 1
                    : AttributeCellViewModels.Count;
            // The new cell is flagged last exactly when CanAddAttribute is false, which is also
            // when the reconciliation below removes the Add cell and leaves this cell at the end.
            AttributeCellViewModels.Insert(index, CreateCellViewModel(answer, !CanAddAttribute));
            UpdateAddNewAttributeCell();
        }

        public void DeleteAttribute(IAnswerDetailAttribute answer)
        {
            // The answer leaves the model before its cell, and CanAddAttribute is recomputed so
            // that deleting from a full list brings the Add cell back.
            AnswerDetail.Attributes.Remove(answer);
            CanAddAttribute = CanAddMoreAttributes();

            RefreshRemovedItem(answer);
        }

        /// <summary>
        /// Does nothing when no cell carries the answer's Id; otherwise removes that cell and
        /// reconciles the Add cell.
        /// </summary>
        private void RefreshRemovedItem(IAnswerDetailAttribute answer)
        {
            var index = FindAttributeViewModelIndexByAttributeId(answer.Id);
            if (index >= 0)
            {
                AttributeCellViewModels.RemoveAt(index);
                UpdateAddNewAttributeCell();
            }
        }

        /// <summary>
        /// Reconciles the trailing Add cell with CanAddAttribute in three cases: remove it when
        /// adding is no longer allowed, recreate it when its label is stale, or append it when
        /// adding became allowed. Only the last cell is inspected, so the Add cell has to stay at
        /// the end of the list.
        /// </summary>
        private void UpdateAddNewAttributeCell()
        {
            var addNewAttributeViewModel = AttributeCellViewModels.LastOrDefault() as AddNewAttributeCellViewModel;
            var hasAddNewAttribute = addNewAttributeViewModel != null;

            if (hasAddNewAttribute && !CanAddAttribute)
            {
                // Remove "Add New" attribute
                AttributeCellViewModels.Remove(addNewAttributeViewModel);
                return;
            }

            // The label switches between CustomAddAttributeLabel and the referential's
            // AddButtonLabel as the attribute list becomes empty or not; for example, deleting the
            // only attribute makes the stored text stale and the cell is rebuilt.
            if (hasAddNewAttribute && addNewAttributeViewModel.CellText != AddAttributeLabel())
            {
                // Update "Add New" attribute
                AttributeCellViewModels[AttributeCellViewModels.Count - 1] = CreateAddNewAttributeCellViewModel();
                return;
            }

            if (!hasAddNewAttribute && CanAddAttribute)
            {
                // Add new "Add New" attribute
                if (AttributeCellViewModels.Count > 0)
                {
                    // The cell that was last is about to be followed by the Add cell, so its
                    // last-item flag is cleared first.
                    UpdateAttributeCellIsLastItemAtIndex(AttributeCellViewModels.Count - 1, false);
                }

                AttributeCellViewModels.Add(CreateAddNewAttributeCellViewModel());
            }
        }

        /// <summary>
        /// Rebuilds the cell at index with the new flag, but only for cells that carry an answer
        /// and whose flag actually differs; other cells are left as they are.
        /// </summary>
        private void UpdateAttributeCellIsLastItemAtIndex(int index, bool isLastItem)
        {
            var cellViewModel = AttributeCellViewModels[index];
            if (cellViewModel.Answer != null && cellViewModel.IsLastItem != isLastItem)
            {
                AttributeCellViewModels[index] = CreateCellViewModel(cellViewModel.Answer, isLastItem);
            }
        }

        private AddNewAttributeCellViewModel CreateAddNewAttributeCellViewModel()
        {
            return new AddNewAttributeCellViewModel(AddAttributeCommand, AddAttributeLabel());
        }

        /// <summary>
        /// Opens the contestation page registered for the answer's type, passing SaveAttribute as
        /// the callback and making the page editable unless the job search category is marked not
        /// editable; an unknown type only logs a warning.
        /// </summary>
        private async Task NavigateToPreloadedAttributeContestationPage(IAnswerDetailAttribute answer)
        {
            var popupKey = MyJobSearchUtils.GetPreloadedAttributeContestationPageKey(answer.Type);
            if (popupKey != null)
            {
                Tracker.UpdateClicked(this);

                // Runs before the navigation is awaited, so each cell handles leaving before the
                // popup page is shown.
                AttributeCellViewModels.ForEach(viewModel => viewModel.DoBeforeLeave());

                var parameters = new AttributeContestationPageConfiguration(answer,
                                                                            SaveAttribute,
                                                                            isEditable: !JobSearchContext.Category.IsNotEditable);

                await PopupPageManager.NavigateTo(popupKey, parameters);
            }
            else
            {
                Logger.Warn("Cannot Navigate to  Attribute contestation page for preloaded attribute of type: {0}. Is this attribute known ?", answer.Type);
            }
        }

        /// <summary>
        /// Empty answer detail attribute means that the user is creating an item
        /// Not empty answer detail attribute means that the user is updating the item
        /// </summary>
        /// <param name="answer">The answer detail attribute (creation or update)</param>
        /// <param name="trackAction">Action to track the click that opens the page</param>
        protected async Task NavigateToAttributeEditionPage(TAnswer answer = null,
                                                            Action<IDacMyJobSearchAttributesListViewModel> trackAction = null,
                                                            bool isFirstAnswerAttribute = false)
        {
            // The page key comes from the referential's attribute type, not from the answer, so
            // creation with a null answer still finds a page.
            var popupKey = MyJobSearchUtils.GetAttributeEditionPageKey(AttributeReferential.Type);
            if (popupKey != null)
            {
                // Tracking happens only after a page key was found, so a failed lookup is not
                // recorded as a click.
                trackAction?.Invoke(this);

                AttributeCellViewModels.ForEach(viewModel => viewModel.DoBeforeLeave());

                // SaveAttribute and DeleteAttribute are how the edition page writes its result
                // back into this list.
                var parameters = new AttributeEditionPageConfiguration<TAnswer>(answer,
                                                                                isFirstAnswerAttribute,
                                                                                saveAction: SaveAttribute,
                                                                                deleteAction: DeleteAttribute);

                await PopupPageManager.NavigateTo(popupKey, parameters);
            }
            else
            {
                Logger.Warn("Cannot Navigate to Attribute edition page for attribute of type: {0}. Is this attribute known ?", AttributeReferential.Type);
            }
        }

        /// <summary>
        /// isContested is the group's current state. Lifting a contestation needs no confirmation,
        /// while contesting first asks through the confirmation popup, and a refusal changes
        /// nothing. Example: isContested false and the user confirms, so every preloaded-number
        /// attribute gets IsContested true.
        /// </summary>
        private async Task TogglePreloadedNumberAttributeContestation(bool isContested)
        {
            var shouldToggleContestation = isContested || await _popupService.ShowAttributeContestationConfirmationPopup();
            if (shouldToggleContestation)
            {
                var preloadedNumberAttributes = new List<IPreloadedNumberAnswerDetailAttribute>();
                // Flips the flag on each preloaded-number attribute in the model and gathers them,
                // in list order, for the replacement grouped cell.
                AnswerDetail.Attributes.ForEach(attribute =>
                {
                    if (attribute is IPreloadedNumberAnswerDetailAttribute preloadedNumberAttribute)
                    {
                        preloadedNumberAttribute.IsContested = !isContested;
                        preloadedNumberAttributes.Add(preloadedNumberAttribute);
                    }
                });

                var index = AttributeCellViewModels.FindIndex(vm => vm is AttributePreloadedNumberCellViewModel);
                if (index >= 0)
                {
                    // The grouped cell is rebuilt because its inputs changed; its last-item flag
                    // is taken from its current position in the list.
                    var isLastItem = index == AttributeCellViewModels.Count - 1;
                    AttributeCellViewModels[index] = new AttributePreloadedNumberCellViewModel(preloadedNumberAttributes,
                                                                                               Referential.Attribute,
                                                                                               SelectPreloadedNumberAttributeCommand,
                                                                                               isLastItem);
                }
            }
        }

        private int FindAttributeViewModelIndexByAttributeId(Guid attributeId)
        {
            // The null-conditional access makes cells with no answer never match; -1 means no cell
            // carries this Id.
            return AttributeCellViewModels.FindIndex(vm => vm?.Answer?.Id == attributeId);
        }

        private IAttributeCellViewModel CreateCellViewModel(IAnswerDetailAttribute attribute, bool isLastItem)
        {
            // Preloaded answers open the contestation page; all others open the edition page.
            var command = attribute.IsPreloaded ? SelectPreloadedAttributeCommand : SelectEditableAttributeCommand;
            return _cellViewModelFactory.Create(attribute, Referential.Attribute, command, isLastItem, _hasPreloadedAttribute);
        }

        /// <summary>
        /// A null attribute referential disables adding. Otherwise the limit is DAC_MAX_ATTRIBUTES
        /// for multi-attribute referentials and 1 for the rest, compared with GetCountUserFilled;
        /// for example, a single-attribute referential with one user-filled answer gives 1 &lt; 1,
        /// so false.
        /// </summary>
        private bool CanAddMoreAttributes()
        {
            if (AttributeReferential == null)
            {
                return false;
            }

            var maxAttributes = AttributeReferential.CanHaveMultipleAttributes
                                ? EnvironmentConstants.DAC_MAX_ATTRIBUTES
                                : 1;

            return AnswerDetail.GetCountUserFilled() < maxAttributes;
        }

        /// <summary>
        /// An empty attribute list uses the overridable custom label; once any attribute exists the
        /// referential's AddButtonLabel is used.
        /// </summary>
        private string AddAttributeLabel()
        {
            return AnswerDetail.Attributes.IsNullOrEmpty()
                   ? CustomAddAttributeLabel()
                   : AttributeReferential.AddButtonLabel;
        }

        /// <summary>
        /// Subclasses can replace the label shown while no attribute exists.
        /// </summary>
        protected virtual string CustomAddAttributeLabel() => AppResources.DacMyJobSearchAttributeAddButtonLabel;

        #region Commands

        public ICommand AddAttributeCommand
        {
            get
            {
                // Commands are created on first get and cached, so bindings keep the same
                // instance. No answer is passed, so the edition page opens in creation mode.
                return _addAttributeCommand ?? (_addAttributeCommand = new ExclusiveCommand(async () =>
                {
                    await NavigateToAttributeEditionPage(trackAction: Tracker.AddClicked);
                }));
            }
        }

        public ICommand SelectEditableAttributeCommand
        {
            get
            {
                // Receives the tapped answer typed as TAnswer and opens it for editing, tracked as
                // an update click.
                return _selectEditableAttributeCommand ?? (_selectEditableAttributeCommand = new ExclusiveCommand<TAnswer>(async (answer) =>
                {
                    await NavigateToAttributeEditionPage(answer, trackAction: Tracker.UpdateClicked);
                }));
            }
        }

        public ICommand SelectPreloadedAttributeCommand
        {
            get
            {
                return _selectPreloadedAttributeCommand ?? (_selectPreloadedAttributeCommand = new ExclusiveCommand<IAnswerDetailAttribute>(async (answer) =>
                {
                    await NavigateToPreloadedAttributeContestationPage(answer);
                }));
            }
        }

        public ICommand SelectPreloadedNumberAttributeCommand
        {
            get
            {
                // The bool parameter is the grouped cell's current contestation state, handed on
                // unchanged to the toggle.
                return _selectPreloadedNumberAttributeCommand ?? (_selectPreloadedNumberAttributeCommand = new ExclusiveCommand<bool>(async (isContested) =>
                {
                    await TogglePreloadedNumberAttributeContestation(isContested);
                }));
            }
        }

        public bool CanAddAttribute
        {
            get
            {
                return _canAddAttribute;
            }
            private set
            {
                // Property-changed is raised only on an actual change, so repeated recomputations
                // with the same result stay silent.
                if (_canAddAttribute != value)
                {
                    _canAddAttribute = value;
                    RaisePropertyChanged(nameof(CanAddAttribute));
                }
            }
        }

        #endregion
    }
}

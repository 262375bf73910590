/*
 * Builds and drives a list of checkbox view models for a job-search attribute whose referential
 * offers several choices, keeping each checkbox in step with the answer attribute of the same code
 * in AnswerDetail. Init pairs every referential choice with its matching answer and hands each
 * pair to the factory together with one shared SelectChoiceCommand. A tap resolves or creates the
 * answer and toggles it, either as a preloaded value that is contested or uncontested behind a
 * confirmation popup, or as a plain checked flag. It then writes the result back to the tapped
 * checkbox. AreAttributesModified compares the edited answers against the initial snapshot.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Component.PopupPages;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Checkbox.Components;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Checkbox
{
    public class DacMyJobSearchAttributesCheckboxViewModel : DacMyJobSearchAttributesViewModel<ICheckboxReferentialAttribute, ICheckboxAnswerDetailAttribute>
    {
        private readonly IEnrichedActualizationPopupService _popupService;
        private readonly IAttributeCheckboxViewModelFactory _attributeCheckboxViewModelFactory;

        private ICommand _selectChoiceCommand;

        public List<IAttributeCheckboxViewModel> AttributeCheckboxViewModels { get; internal set; }

        public DacMyJobSearchAttributesCheckboxViewModel(ISessionManager session,
                                                         ILoginNavigationService navigationService,
                                                         IJobSearchContext jobSearchContext,
                                                         IEnrichedActualizationPopupService popupService,
                                                         IPopupPageManager popupPageManager,
                                                         IDacMyJobSearchAttributesPageTracker tracker,
                                                         IAttributeCheckboxViewModelFactory attributeCheckboxViewModelFactory) : base(session, navigationService, jobSearchContext, popupService, popupPageManager, tracker)
        {
            _popupService = popupService;
            _attributeCheckboxViewModelFactory = attributeCheckboxViewModelFactory;
        }

        public override void Init(IJobSearchAnswerDetail answerDetail, bool isUpdateMode, Action<IJobSearchAnswerDetail> saveAttributesAction)
        {
            base.Init(answerDetail, isUpdateMode, saveAttributesAction);
            // Referential and AnswerDetail are read only after base.Init has run with the given
            // answer detail.
            var checkboxReferentialAttribute = (ICheckboxReferentialAttribute)Referential.Attribute;

            AttributeCheckboxViewModels = checkboxReferentialAttribute.Choices.Select(checkboxRef =>
            {
                #region local methods

                bool hasAnswer(ICheckboxAnswerDetailAttribute answer) => answer.Code == checkboxRef.Code;

                #endregion

                // A choice with no stored answer yields null here, and the defaults below then
                // build an unchecked, non-preloaded checkbox.
                var checkboxAnswer = (ICheckboxAnswerDetailAttribute)AnswerDetail.Attributes.Find(answer => hasAnswer((ICheckboxAnswerDetailAttribute)answer));

                var isPreloaded = false;
                var isChecked = false;

                if (checkboxAnswer is object)
                {
                    isPreloaded = checkboxAnswer.IsPreloaded;
                    isChecked = IsCheckboxSelected(checkboxAnswer);
                }

                // Every checkbox receives the same lazily built command, which identifies the
                // tapped choice through the view model passed to it.
                return (IAttributeCheckboxViewModel)_attributeCheckboxViewModelFactory.Create(checkboxRef, isPreloaded, isChecked, SelectChoiceCommand);
            }).ToList();
        }

        protected override bool AreAttributesModified()
        {
            #region local methods

            // Keeps checkbox answers that are checked or that were already among the initial
            // attributes, and drops unchecked answers created during editing. Example: ticking a
            // new choice and then unticking it leaves an unchecked answer that is filtered out
            // here, so the list matches the initial one and no modification is reported.
            bool computeIfModified(IAnswerDetailAttribute attribute)
            {
                if (attribute is ICheckboxAnswerDetailAttribute checkboxAnswerAttribut)
                {
                    return checkboxAnswerAttribut.IsChecked || InitialAnswerDetail.Attributes.Contains(attribute);
                }

                // Attributes of any other kind never count towards the comparison.
                return false;
            }

            #endregion

            var modifiedAttributes = AnswerDetail.Attributes.Where(attribute => computeIfModified(attribute)).ToList();
            return !InitialAnswerDetail.EqualsAttributes(modifiedAttributes);
        }

        /// <summary>
        /// The command is created on first access and reused, so the instance passed to the factory
        /// in Init is the same one this getter returns later.
        /// </summary>
        public ICommand SelectChoiceCommand => _selectChoiceCommand ?? (_selectChoiceCommand = new ExclusiveCommand<IAttributeCheckboxViewModel>(async checkboxVM =>
                                               {
                                                   var answer = FindCheckboxAnswerByCodeOrCreateDefault(checkboxVM.CheckboxId);

                                                   if (answer.IsPreloaded)
                                                   {
                                                       await TogglePreloadedAnswerAttribute(answer);
                                                   }
                                                   else
                                                   {
                                                       ToggleCheckableAnswerAttribute(answer);
                                                   }

                                                   // The selection is derived again from the answer
                                                   // rather than flipped, so a declined contestation
                                                   // popup leaves the checkbox unchanged.
                                                   checkboxVM.IsSelected = IsCheckboxSelected(answer);
                                                   return;
                                               }, "default"));

        private async Task TogglePreloadedAnswerAttribute(ICheckboxAnswerDetailAttribute attribute)
        {
            // Uncontesting needs no confirmation because the || short-circuits when IsContested is
            // already true. Example: tapping a preloaded, uncontested answer shows the popup; once
            // it is confirmed, IsContested becomes true and the box reads as unselected.
            var isAjustementConfirmed = attribute.IsContested || await _popupService.ShowAttributeContestationConfirmationPopup();
            if (isAjustementConfirmed)
            {
                attribute.IsContested = !attribute.IsContested;
                TrackContestation(attribute.IsContested);
            }
        }

        private void ToggleCheckableAnswerAttribute(ICheckboxAnswerDetailAttribute attribute)
        {
            attribute.IsChecked = !attribute.IsChecked;
        }

        /// <summary>
        /// A preloaded answer counts as selected until it is contested; any other answer follows
        /// its IsChecked flag.
        /// </summary>
        private bool IsCheckboxSelected(ICheckboxAnswerDetailAttribute answer)
        {
            if (answer.IsPreloaded)
            {
                return !answer.IsContested;
            }

            return answer.IsChecked;
        }

        private ICheckboxAnswerDetailAttribute FindCheckboxAnswerByCodeOrCreateDefault(string code)
        {
            var existingAnswer = (ICheckboxAnswerDetailAttribute)AnswerDetail.Attributes.Find(attribute => ((ICheckboxAnswerDetailAttribute)attribute).Code == code);

            // A missing answer is added to AnswerDetail as unchecked and non-preloaded, so the
            // toggle that follows always ticks it.
            if (existingAnswer is null)
            {
                existingAnswer = new CheckboxAnswerDetailAttribute(code, false, (IPreloadedInformation)null);
                AnswerDetail.Attributes.Add(existingAnswer);
            }

            return existingAnswer;
        }
    }
}

/*
 * Specializes the attribute list view model for attributes that pair a text with a period. Init
 * runs the base setup first; then, when MyJobSearchUtils reports the attribute as required for the
 * current answers, it opens the attribute edition page at once on the main thread and shows the
 * popup manager if nothing is displayed. When the referential demands a period, the add button
 * gets the required-attribute label and validation needs at least one entry.
 */
using System;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Component.PopupPages;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.List;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Utils;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using NormeZo.CrossDevice;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.TextPeriod
{
    public class DacMyJobSearchAttributesTextPeriodViewModel
        : DacMyJobSearchAttributesListViewModel<
            ITextPeriodReferentialAttribute,
            ITextPeriodAnswerDetailAttribute>
    {
        public DacMyJobSearchAttributesTextPeriodViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IJobSearchContext jobSearchContext,
            IEnrichedActualizationPopupService popupService,
            IPopupPageManager popupPageManager,
            IAttributeCellViewModelFactory cellViewModelFactory,
            IDacMyJobSearchAttributesPageTracker tracker)
            : base(session,
                navigationService,
                jobSearchContext,
                popupService,
                popupPageManager,
                cellViewModelFactory,
                tracker)
        {
        }

        public override void Init(
            IJobSearchAnswerDetail answerDetail, bool isUpdateMode, Action<IJobSearchAnswerDetail> saveAttributesAction)
        {
            // Base Init must come first, because the required check below reads
            // AttributeReferential and AnswerDetail, which it sets.
            base.Init(answerDetail, isUpdateMode, saveAttributesAction);

            if (MyJobSearchUtils.IsAttributeRequired(AttributeReferential, AnswerDetail.Attributes))
            {
                MainThread.Invoke(async () =>
                {
                    await NavigateToAttributeEditionPage(null, null, true);

                    // Show runs only when the popup manager is not already displaying.
                    if (!PopupPageManager.IsDisplaying)
                    {
                        await PopupPageManager.Show();
                    }
                });
            }
        }

        protected override string CustomAddAttributeLabel()
        {
            return AttributeReferential.IsPeriodRequired
                ? AppResources.DacMyJobSearchRequiredAttributeAddButtonLabel
                : base.CustomAddAttributeLabel();
        }

        protected override bool CanValidate()
        {
            if (AttributeReferential.IsPeriodRequired)
            {
                // Example: when a period is required and there are no attributes, this returns
                // false, so the base ValidateCommand shows the required-fields popup instead of
                // saving.
                return AnswerDetail.Attributes.Any();
            }

            return true;
        }
    }
}

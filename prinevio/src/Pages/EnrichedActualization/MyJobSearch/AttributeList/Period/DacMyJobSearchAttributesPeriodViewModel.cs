/*
 * Specialises the attribute list view model for period attributes. After base initialisation, if
 * the referential marks an attribute as required for the answer's attributes, it opens the
 * attribute edition page on the main thread and then shows the popup manager if nothing is
 * displayed yet. A required period also swaps the add-button label and blocks validation until the
 * answer holds at least one attribute.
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

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Period
{
    public class DacMyJobSearchAttributesPeriodViewModel : DacMyJobSearchAttributesListViewModel<IPeriodReferentialAttribute, IPeriodAnswerDetailAttribute>
    {
        public DacMyJobSearchAttributesPeriodViewModel(ISessionManager session, ILoginNavigationService navigationService, IJobSearchContext jobSearchContext, IEnrichedActualizationPopupService popupService, IPopupPageManager popupPageManager, IAttributeCellViewModelFactory cellViewModelFactory, IDacMyJobSearchAttributesPageTracker tracker) : base(session, navigationService, jobSearchContext, popupService, popupPageManager, cellViewModelFactory, tracker)
        {
        }

        public override void Init(IJobSearchAnswerDetail answerDetail, bool isUpdateMode, Action<IJobSearchAnswerDetail> saveAttributesAction)
        {
            base.Init(answerDetail, isUpdateMode, saveAttributesAction);
            // This check reads AttributeReferential and AnswerDetail after base.Init has received
            // the answer detail.
            if (MyJobSearchUtils.IsAttributeRequired(AttributeReferential, AnswerDetail.Attributes))
            {
                MainThread.Invoke(async () =>
                {
                    // The two null arguments and true are passed straight to the base navigation;
                    // the popup step waits for this navigation to finish.
                    await NavigateToAttributeEditionPage(null, null, true);
                    // Show is skipped when a popup is already displaying, so a second one is not
                    // stacked.
                    if (!PopupPageManager.IsDisplaying)
                    {
                        await PopupPageManager.Show();
                    }
                });
            }
        }

        protected override string CustomAddAttributeLabel()
        {
            // An optional period keeps the base label; only a required period uses the
            // required-attribute label.
            if (!AttributeReferential.IsPeriodRequired)
            {
                return base.CustomAddAttributeLabel();
            }

            return AppResources.DacMyJobSearchRequiredAttributeAddButtonLabel;
        }

        protected override bool CanValidate()
        {
            // Example: a required period with zero attributes gives false; once one attribute is
            // added, it gives true. An optional period always gives true.
            return !AttributeReferential.IsPeriodRequired || AnswerDetail.Attributes.Any();
        }
    }
}

/*
 * Specialises the generic attribute-edition view model for free-text answers. The base class calls
 * these overrides for three things: building a default answer, checking that required input is
 * present, and supplying the title and message of the error popup shown when that check fails.
 */
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Component.PopupPages;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition.Text
{
    public class DacMyJobSearchAttributeTextViewModel : DacMyJobSearchAttributeViewModel<ITextReferentialAttribute, ITextAnswerDetailAttribute>
    {
        public DacMyJobSearchAttributeTextViewModel(ISessionManager session, ILoginNavigationService navigationService, IJobSearchContext jobSearchContext,
            IEnrichedActualizationPopupService popupService, IPopupPageManager popupPageManager, IDacMyJobSearchAttributePageTracker tracker) : base(session,
            navigationService,
            jobSearchContext,
            popupService,
            popupPageManager,
            tracker)
        {
        }

        protected override bool CheckRequiredFields()
        {
            // Trimming writes back into the answer, so the stored value loses its surrounding
            // whitespace. For example, "  " becomes "" and then fails the check, while null stays
            // null and also fails.
            Answer.Text = Answer.Text?.Trim();
            return !string.IsNullOrEmpty(Answer.Text);
        }

        protected override ITextAnswerDetailAttribute CreateDefaultAnswer()
        {
            // The default text is an empty string rather than null, so the page's emptiness test
            // treats a new answer as empty.
            return new TextAnswerDetailAttribute(string.Empty);
        }

        protected override string GetRequiredFieldsErrorPopupTitle()
        {
            return AppResources.EnrichedActualizationRequiredFieldPopupTitle;
        }

        protected override string GetRequiredFieldsErrorPopupMessage()
        {
            return AppResources.EnrichedActualizationRequiredFieldPopupMessage;
        }
    }
}

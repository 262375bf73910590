/*
 * Sends analytics tags for the second attribute page of the contestation flow: a page tag when the
 * page launches and a navigation action tag for each back, contest and cancel-contestation click.
 * Building the object is enough to wire it up, because the constructor registers every handler
 * with the facade. Each tag is named from the fixed chapters "DAC" and "Recherche_emploi", a
 * hierarchy string read from the shared job search context when the event fires, and a page name
 * or click label.
 */
using System.Text;

using SeldeTo.Analytics.Providers.AtInternet;

using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.AttributeContestation
{
    public class XitiDacMyJobSearchAttributeContestationConfigurer
    {
        internal const string CLICK_ON_BACK_LABEL = "Attribut_page2_Back";

        internal const string CLICK_ON_CONTEST_LABEL = "Attribut_page2_Signaler_erreur";

        internal const string CLICK_ON_CANCEL_CONTESTATION_LABEL = "Attribut_page2_Annuler_signalement";

        private readonly IAtInternetFacade _atInternet;

        private readonly IJobSearchContext _jobSearchContext;

        public XitiDacMyJobSearchAttributeContestationConfigurer(IAtInternetFacade atInternet, IJobSearchContext jobSearchContext)
        {
            _atInternet = atInternet;
            _jobSearchContext = jobSearchContext;
            // Initialize runs last so that both fields are already assigned when the handlers are
            // handed to the facade.
            Initialize();
        }

        private void Initialize()
        {
            // The launch handler goes in as a screen and the three click handlers as events, each
            // under its tracker event name and typed on the contestation page view model.
            _atInternet.RegisterScreen<IPreloadedAttributeContestationPageViewModel>("PreloadedAttributeContestationPageTracker.pageLaunched", OnPageLaunched);
            _atInternet.RegisterEvent<IPreloadedAttributeContestationPageViewModel>("PreloadedAttributeContestationPageTracker.goBackClicked", OnGoBackClicked);
            _atInternet.RegisterEvent<IPreloadedAttributeContestationPageViewModel>("PreloadedAttributeContestationPageTracker.contestClicked", OnContestClicked);
            _atInternet.RegisterEvent<IPreloadedAttributeContestationPageViewModel>("PreloadedAttributeContestationPageTracker.cancelContestationClicked", OnCancelContestationClicked);
        }

        internal void OnPageLaunched(IPreloadedAttributeContestationPageViewModel viewModel)
        {
            string hierarchy = BuildHierarchyString();
            // Shares the hierarchy with the action tags but ends with the page name
            // "Attribut_page2" instead of a click label.
            var tag = Screens.Name("DAC", "Recherche_emploi", hierarchy, "Attribut_page2");
            _atInternet.TagPage(tag);
        }

        internal void OnGoBackClicked(IPreloadedAttributeContestationPageViewModel viewModel)
        {
            var tag = GetTag(CLICK_ON_BACK_LABEL).Navigation();
            _atInternet.TagAction(tag);
        }

        internal void OnContestClicked(IPreloadedAttributeContestationPageViewModel viewModel)
        {
            var tag = GetTag(CLICK_ON_CONTEST_LABEL).Navigation();
            _atInternet.TagAction(tag);
        }

        internal void OnCancelContestationClicked(IPreloadedAttributeContestationPageViewModel viewModel)
        {
            var tag = GetTag(CLICK_ON_CANCEL_CONTESTATION_LABEL).Navigation();
            _atInternet.TagAction(tag);
        }

        /// <summary>
        /// A new tag is built on every call rather than cached, so it follows whatever category,
        /// question and detail the context holds at that moment.
        /// </summary>
        private Tags GetTag(string label)
        {
            string hierarchy = BuildHierarchyString();
            return Tags.Name("DAC", "Recherche_emploi", hierarchy, label);
        }

        private string BuildHierarchyString()
        {
            var sb = new StringBuilder();
            // Category and Question are read with no null check, so either being null throws here;
            // only Detail may be absent. Example: codes "C1" and "Q2" give "C1-Q2", and a detail
            // coded "D3" turns it into "C1-Q2-D3".
            sb.Append(_jobSearchContext.Category.Code).Append("-").Append(_jobSearchContext.Question.Code);
            if (_jobSearchContext.Detail != null)
            {
                sb.Append("-").Append(_jobSearchContext.Detail.Code);
            }

            return sb.ToString();
        }
    }
}

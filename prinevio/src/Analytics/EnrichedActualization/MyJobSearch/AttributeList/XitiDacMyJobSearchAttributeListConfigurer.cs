/*
 * Sends analytics tags for the first attribute page, the attribute list: a page tag on launch and
 * one action tag for each of eight buttons (cancel, validate, close, update, add, delete, contest
 * and cancel contestation). The constructor registers every handler with the facade, so no further
 * setup call is needed. Tags are named from "DAC", "Recherche_emploi", a hierarchy of category,
 * question and optional detail codes taken from the shared job search context when the event
 * fires, and a label. Contest and cancel-contestation clicks become click actions, while the other
 * six become navigation actions.
 */
using System.Text;

using SeldeTo.Analytics.Providers.AtInternet;

using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.AttributeList
{
    public class XitiDacMyJobSearchAttributeListConfigurer
    {
        /// <summary>
        /// The page name sits in a constant here, and every click label below starts with it.
        /// </summary>
        internal const string PAGE = "Attribut_page1";

        internal const string CLICK_ON_CANCEL_LABEL = "Attribut_page1_Annuler";

        internal const string CLICK_ON_VALIDATE_LABEL = "Attribut_page1_Valider";

        internal const string CLICK_ON_CLOSE_LABEL = "Attribut_page1_Fermer";

        internal const string CLICK_ON_UPDATE_LABEL = "Attribut_page1_Modifier";

        internal const string CLICK_ON_ADD_LABEL = "Attribut_page1_Ajouter";

        internal const string CLICK_ON_DELETE_LABEL = "Attribut_page1_Supprimer";

        internal const string CLICK_ON_CONTEST_LABEL = "Attribut_page1_Signaler_erreur";

        internal const string CLICK_ON_CANCEL_CONTESTATION_LABEL = "Attribut_page1_Annuler_signalement";

        private readonly IAtInternetFacade _atInternet;

        private readonly IJobSearchContext _jobSearchContext;

        public XitiDacMyJobSearchAttributeListConfigurer(IAtInternetFacade atInternet, IJobSearchContext jobSearchContext)
        {
            _atInternet = atInternet;
            _jobSearchContext = jobSearchContext;
            // Registration comes after both assignments, so handlers never run against an unset
            // context.
            Initialize();
        }

        private void Initialize()
        {
            // One screen registration and eight event registrations, each keyed by a tracker event
            // name and typed on the attributes view model; each handler is bound to exactly one
            // key.
            _atInternet.RegisterScreen<IDacMyJobSearchAttributesViewModel>("DacMyJobSearchAttributesPageTracker.pageLaunched", OnPageLaunched);
            _atInternet.RegisterEvent<IDacMyJobSearchAttributesViewModel>("DacMyJobSearchAttributesPageTracker.cancelClicked", OnCancelClicked);
            _atInternet.RegisterEvent<IDacMyJobSearchAttributesViewModel>("DacMyJobSearchAttributesPageTracker.validateClicked", OnValidateClicked);
            _atInternet.RegisterEvent<IDacMyJobSearchAttributesViewModel>("DacMyJobSearchAttributesPageTracker.closeClicked", OnCloseClicked);
            _atInternet.RegisterEvent<IDacMyJobSearchAttributesViewModel>("DacMyJobSearchAttributesPageTracker.updateClicked", OnUpdateClicked);
            _atInternet.RegisterEvent<IDacMyJobSearchAttributesViewModel>("DacMyJobSearchAttributesPageTracker.addClicked", OnAddClicked);
            _atInternet.RegisterEvent<IDacMyJobSearchAttributesViewModel>("DacMyJobSearchAttributesPageTracker.deleteClicked", OnDeleteClicked);
            _atInternet.RegisterEvent<IDacMyJobSearchAttributesViewModel>("DacMyJobSearchAttributesPageTracker.contestClicked", OnContestClicked);
            _atInternet.RegisterEvent<IDacMyJobSearchAttributesViewModel>("DacMyJobSearchAttributesPageTracker.cancelContestationClicked", OnCancelContestationClicked);
        }

        internal void OnPageLaunched(IDacMyJobSearchAttributesViewModel viewModel)
        {
            string hierarchy = BuildHierarchyString();
            // The page tag and the action tags share one hierarchy, so the page and its clicks are
            // grouped under the same category and question path.
            var tag = Screens.Name("DAC", "Recherche_emploi", hierarchy, PAGE);
            _atInternet.TagPage(tag);
        }

        internal void OnCancelClicked(IDacMyJobSearchAttributesViewModel viewModel)
        {
            // Cancel, validate, close, update, add and delete all follow this pattern: label
            // constant, shared hierarchy, then Navigation before tagging.
            var tag = GetTag(CLICK_ON_CANCEL_LABEL).Navigation();
            _atInternet.TagAction(tag);
        }

        internal void OnValidateClicked(IDacMyJobSearchAttributesViewModel viewModel)
        {
            var tag = GetTag(CLICK_ON_VALIDATE_LABEL).Navigation();
            _atInternet.TagAction(tag);
        }

        internal void OnCloseClicked(IDacMyJobSearchAttributesViewModel viewModel)
        {
            var tag = GetTag(CLICK_ON_CLOSE_LABEL).Navigation();
            _atInternet.TagAction(tag);
        }

        internal void OnUpdateClicked(IDacMyJobSearchAttributesViewModel viewModel)
        {
            var tag = GetTag(CLICK_ON_UPDATE_LABEL).Navigation();
            _atInternet.TagAction(tag);
        }

        internal void OnAddClicked(IDacMyJobSearchAttributesViewModel viewModel)
        {
            var tag = GetTag(CLICK_ON_ADD_LABEL).Navigation();
            _atInternet.TagAction(tag);
        }

        internal void OnDeleteClicked(IDacMyJobSearchAttributesViewModel viewModel)
        {
            var tag = GetTag(CLICK_ON_DELETE_LABEL).Navigation();
            _atInternet.TagAction(tag);
        }

        internal void OnContestClicked(IDacMyJobSearchAttributesViewModel viewModel)
        {
            // Unlike the six handlers above, this tag is marked with Click, not Navigation; the
            // cancel-contestation handler below does the same.
            var tag = GetTag(CLICK_ON_CONTEST_LABEL).Click();
            _atInternet.TagAction(tag);
        }

        internal void OnCancelContestationClicked(IDacMyJobSearchAttributesViewModel viewModel)
        {
            var tag = GetTag(CLICK_ON_CANCEL_CONTESTATION_LABEL).Click();
            _atInternet.TagAction(tag);
        }

        /// <summary>
        /// No tag is cached, because the hierarchy can change between events as the context's
        /// category, question or detail changes.
        /// </summary>
        private Tags GetTag(string label)
        {
            string hierarchy = BuildHierarchyString();
            return Tags.Name("DAC", "Recherche_emploi", hierarchy, label);
        }

        private string BuildHierarchyString()
        {
            var sb = new StringBuilder();
            // Only Detail is checked for null; a null Category or Question throws here. Example:
            // category "C1", question "Q2", detail "D3" gives "C1-Q2-D3"; without the detail it
            // stops at "C1-Q2".
            sb.Append(_jobSearchContext.Category.Code).Append("-").Append(_jobSearchContext.Question.Code);
            if (_jobSearchContext.Detail != null)
            {
                sb.Append("-").Append(_jobSearchContext.Detail.Code);
            }

            return sb.ToString();
        }
    }
}

/*
 * Tags analytics for the second attribute page reached through attribute edition: one page tag on
 * launch and a navigation action tag for each cancel, validate, delete and back click. The
 * constructor registers all five handlers with the facade. Every tag is assembled on demand from
 * the fixed chapters "DAC" and "Recherche_emploi", a hierarchy built from the job search context's
 * current codes, and either the page name or one of the label constants. The page and back labels
 * are the same strings the contestation configurer sends, so both flows report under one page
 * name.
 */
using System.Text;

using SeldeTo.Analytics.Providers.AtInternet;

using prinevio.Sources.Model.EnrichedActualization.JobSearch;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.AttributeEdition
{
    public class XitiDacMyJobSearchAttributeEditionConfigurer
    {
        internal const string CLICK_ON_CANCEL_LABEL = "Attribut_page2_Annuler";

        internal const string CLICK_ON_VALIDATE_LABEL = "Attribut_page2_Valider";

        internal const string CLICK_ON_DELETE_LABEL = "Attribut_page2_Supprimer";

        internal const string CLICK_ON_BACK_LABEL = "Attribut_page2_Back";

        private readonly IAtInternetFacade _atInternet;

        private readonly IJobSearchContext _jobSearchContext;

        public XitiDacMyJobSearchAttributeEditionConfigurer(IAtInternetFacade atInternet, IJobSearchContext jobSearchContext)
        {
            _atInternet = atInternet;
            _jobSearchContext = jobSearchContext;
            // Fields are set before Initialize so the handlers it registers can read
            // _jobSearchContext once the facade invokes them.
            Initialize();
        }

        private void Initialize()
        {
            // Each registration pairs a tracker event name with a handler taking the attribute
            // view model; the launch goes through RegisterScreen, the four clicks through
            // RegisterEvent.
            _atInternet.RegisterScreen<IDacMyJobSearchAttributeViewModel>("DacMyJobSearchAttributePageTracker.pageLaunched", OnPageLaunched);
            _atInternet.RegisterEvent<IDacMyJobSearchAttributeViewModel>("DacMyJobSearchAttributePageTracker.cancelClicked", OnCancelClicked);
            _atInternet.RegisterEvent<IDacMyJobSearchAttributeViewModel>("DacMyJobSearchAttributePageTracker.validateClicked", OnValidateClicked);
            _atInternet.RegisterEvent<IDacMyJobSearchAttributeViewModel>("DacMyJobSearchAttributePageTracker.deleteClicked", OnDeleteClicked);
            _atInternet.RegisterEvent<IDacMyJobSearchAttributeViewModel>("DacMyJobSearchAttributePageTracker.goBackClicked", OnGoBackClicked);
        }

        internal void OnPageLaunched(IDacMyJobSearchAttributeViewModel viewModel)
        {
            string hierarchy = BuildHierarchyString();
            // The page tag carries the hierarchy too, so the same page name is reported separately
            // for each category, question and detail combination.
            var tag = Screens.Name("DAC", "Recherche_emploi", hierarchy, "Attribut_page2");
            _atInternet.TagPage(tag);
        }

        internal void OnCancelClicked(IDacMyJobSearchAttributeViewModel viewModel)
        {
            var tag = GetTag(CLICK_ON_CANCEL_LABEL).Navigation();
            _atInternet.TagAction(tag);
        }

        internal void OnValidateClicked(IDacMyJobSearchAttributeViewModel viewModel)
        {
            var tag = GetTag(CLICK_ON_VALIDATE_LABEL).Navigation();
            _atInternet.TagAction(tag);
        }

        internal void OnDeleteClicked(IDacMyJobSearchAttributeViewModel viewModel)
        {
            var tag = GetTag(CLICK_ON_DELETE_LABEL).Navigation();
            _atInternet.TagAction(tag);
        }

        internal void OnGoBackClicked(IDacMyJobSearchAttributeViewModel viewModel)
        {
            var tag = GetTag(CLICK_ON_BACK_LABEL).Navigation();
            _atInternet.TagAction(tag);
        }

        /// <summary>
        /// Hierarchy is recomputed per call so a tag reflects the context at click time, not at
        /// construction.
        /// </summary>
        private Tags GetTag(string label)
        {
            string hierarchy = BuildHierarchyString();
            return Tags.Name("DAC", "Recherche_emploi", hierarchy, label);
        }

        private string BuildHierarchyString()
        {
            var sb = new StringBuilder();
            // Throws if Category or Question is null; a null Detail just drops the third segment.
            // Example: "C1" and "Q2" with no detail yield "C1-Q2"; with detail "D3" the result is
            // "C1-Q2-D3".
            sb.Append(_jobSearchContext.Category.Code).Append("-").Append(_jobSearchContext.Question.Code);
            if (_jobSearchContext.Detail != null)
            {
                sb.Append("-").Append(_jobSearchContext.Detail.Code);
            }

            return sb.ToString();
        }
    }
}

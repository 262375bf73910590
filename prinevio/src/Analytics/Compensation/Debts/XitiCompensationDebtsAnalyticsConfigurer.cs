/*
 * Tags the AT Internet page for the compensation debts detail screen when its launch key fires.
 * The constructor stores the facade and registers the handler immediately.
 */
using prinevio.Sources.Pages.Compensation.Debts;
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Compensation.Debts
{
    public class XitiCompensationDebtsAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _facade;
        /// <summary>
        /// Indemnisation chapter plus "Detail_creances".
        /// </summary>
        internal static readonly string INDEMNISATION_DEBTS = Screens.Name(AtInternetAnalytics.Chapters.INDEMNISATION, "Detail_creances");

        public XitiCompensationDebtsAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen<CompensationDebtsViewModel>(CompensationDebtsPageTracker.PageLaunchedKey, HandlePageLaunched);
        }

        public void HandlePageLaunched(CompensationDebtsViewModel vm)
        {
            _facade.TagPage(INDEMNISATION_DEBTS);
        }
    }
}

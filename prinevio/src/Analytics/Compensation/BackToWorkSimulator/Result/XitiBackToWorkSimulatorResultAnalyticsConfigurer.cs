/*
 * Registers the AT Internet screen name for the simulation result page against its launch key as
 * soon as the object is constructed. Unlike the declaration step, no handler or extra level is
 * supplied: the facade receives only the key and the fixed name.
 */
using System.Diagnostics.CodeAnalysis;
using prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Result;
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Compensation.BackToWorkSimulator.Result
{
    [ExcludeFromCodeCoverage]
    public class XitiBackToWorkSimulatorResultAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _atInternet;

        /// <summary>
        /// Built from the simulation chapter, the back-to-work subchapter and the results
        /// sub-subchapter.
        /// </summary>
        internal static readonly string SCREEN = Screens.Name(AtInternetAnalytics.Chapters.SIMULATION, AtInternetAnalytics.SubChapters.REPRISE_ACTIVITE, AtInternetAnalytics.SubSubChapters.RESULTS);

        public XitiBackToWorkSimulatorResultAnalyticsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen(BackToWorkSimulatorResultPageTracker.PageLaunchedKey, SCREEN);
        }
    }
}

/*
 * Maps the preloaded activity edition page's tracker keys to AT Internet screen and action tags,
 * and does the whole registration from the constructor, so creating an instance is what wires the
 * page launch and the complete, contest and uncontest taps.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyActivities.Edition.PreloadedActivity
{
    public class XitiPreloadedActivityEditionConfigurer
    {
        internal static readonly string PERIOD_SCREEN = Screens.Name("DAC" , "Activites" , "Edition");

        /// <summary>
        /// Complete is tagged as navigation because it leaves the edition screen, while contest and
        /// uncontest are plain clicks that keep the user on it.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_COMPLETE = Tags.Name("DAC" , "Activites" , "Edition" , "Compléter").Navigation();
        internal static readonly ActionTag CLICK_ON_CONTEST = Tags.Name("DAC" , "Activites" , "Edition" , "Signaler_erreur").Click();
        internal static readonly ActionTag CLICK_ON_UNCONTEST = Tags.Name("DAC" , "Activites" , "Edition" , "Annuler_signalement").Click();

        private readonly IAtInternetFacade _atInternet;

        public XitiPreloadedActivityEditionConfigurer(IAtInternetFacade atInternet)
        {
            // The facade must be assigned before Initialize runs, since every registration goes
            // through it.
            _atInternet = atInternet;

            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("PreloadedActivityEditionPageTracker.pageLaunched", PERIOD_SCREEN);

            _atInternet.RegisterEvent("PreloadedActivityEditionPageTracker.completeClickedKey" , CLICK_ON_COMPLETE);
            _atInternet.RegisterEvent("PreloadedActivityEditionPageTracker.contestClickedKey" , CLICK_ON_CONTEST);
            _atInternet.RegisterEvent("PreloadedActivityEditionPageTracker.uncontestClickedKey" , CLICK_ON_UNCONTEST);
        }
    }
}

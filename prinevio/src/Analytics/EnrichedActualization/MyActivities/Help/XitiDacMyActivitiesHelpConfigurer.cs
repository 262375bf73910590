/*
 * Registers AT Internet tags for the activities help page from the constructor: one screen tag for
 * the page launch and one click tag for when the help view is expanded.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyActivities.Help
{
    public class XitiDacMyActivitiesHelpConfigurer
    {
        internal static readonly string TAG_SCREEN = Screens.Name("DAC" , "Activites" , "Aide");

        internal static readonly ActionTag CLICK_ON_EXPANDED_HELP_VIEW = Tags.Name("DAC" , "Activites" , "Aide" , "Deplie").Click();

        private readonly IAtInternetFacade _atInternet;

        public XitiDacMyActivitiesHelpConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("DacMyActivitiesHelpPageTracker.pageLaunched", TAG_SCREEN);

            _atInternet.RegisterEvent("DacMyActivitiesHelpPageTracker.helpViewExpanded", CLICK_ON_EXPANDED_HELP_VIEW);
        }
    }
}

/*
 * Registers an AT Internet screen name and two navigation tags for the DAC activity-period edit
 * page, all under the chapter path "DAC", "Activites", "Edition". The constructor performs the
 * registration right away, mapping the page-launch key to the screen and the delete and update
 * click keys to their tags.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyActivities.Edition.Activity
{
    public class XitiDacMyActivitiesPeriodConfigurer
    {
        internal static readonly string PERIOD_SCREEN = Screens.Name("DAC",
            "Activites",
            "Edition");

        /// <summary>
        /// Both tags are navigation actions on the same chapter path as the screen and differ only
        /// in their last level.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_DELETE = Tags.Name("DAC",
                "Activites",
                "Edition",
                "Supprimer")
            .Navigation();

        internal static readonly ActionTag CLICK_ON_UPDATE = Tags.Name("DAC",
                "Activites",
                "Edition",
                "Modifier")
            .Navigation();

        private readonly IAtInternetFacade _atInternet;

        public XitiDacMyActivitiesPeriodConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            // Registration happens at construction, so no separate setup call is needed.
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("DacMyActivitiesPeriodPageTracker.pageLaunched",
                PERIOD_SCREEN);
            _atInternet.RegisterEvent("DacMyActivitiesPeriodPageTracker.deleteClickedKey",
                CLICK_ON_DELETE);
            _atInternet.RegisterEvent("DacMyActivitiesPeriodPageTracker.updateClickedKey",
                CLICK_ON_UPDATE);
        }
    }
}

/*
 * Registers AT Internet tracking for the job profile page as soon as an instance is constructed.
 * Three static tags are built once from the shared chapter path. The constructor stores the facade
 * and then calls Initialize. Initialize registers the page launch as a screen view, and the close
 * and validate clicks as navigation actions, so no later call is needed.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.JobProfile
{
    public class XitiJobProfileConfigurer
    {
        private readonly IAtInternetFacade _atInternet;
        /// <summary>
        /// Last segment shared by the screen name and both action tags, which keeps all three under
        /// the same path.
        /// </summary>
        private const string SOUS_SOUS_CHAPITRE = "Metiers_recherches";

        internal static readonly string SCREEN = Screens.Name("DAC",
                                                              "Recherche_emploi",
                                                              SOUS_SOUS_CHAPITRE);

        internal static readonly ActionTag CLICK_ON_CLOSE = Tags.Name("DAC",
                                                                      "Recherche_emploi",
                                                                      SOUS_SOUS_CHAPITRE,
                                                                      "Fermer").Navigation();

        internal static readonly ActionTag CLICK_ON_VALIDATE = Tags.Name("DAC",
                                                                         "Recherche_emploi",
                                                                         SOUS_SOUS_CHAPITRE,
                                                                         "OK").Navigation();

        public XitiJobProfileConfigurer(IAtInternetFacade atInternet)
        {
            // Must be assigned before Initialize runs, since Initialize registers through it.
            _atInternet = atInternet;

            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("JobProfilePageTracker.pageLaunched", SCREEN);

            _atInternet.RegisterEvent("JobProfilePageTracker.closeClicked", CLICK_ON_CLOSE);

            _atInternet.RegisterEvent("JobProfilePageTracker.validateClicked", CLICK_ON_VALIDATE);
        }
    }
}

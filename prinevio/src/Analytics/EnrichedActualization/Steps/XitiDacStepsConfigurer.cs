/*
 * Registers the declaration steps summary page with AT Internet. It names one screen and eight
 * navigation action tags, and binds them to the same tracker keys the FollowAnalytics steps
 * configurer uses. All tags are built once as static fields, and registration happens as soon as
 * an instance is constructed.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.EnrichedActualization.Steps
{
    public class XitiDacStepsConfigurer
    {
        /// <summary>
        /// Screen name built from the chapter "DAC" and the page "Sommaire".
        /// </summary>
        internal static readonly string STEPS_SCREEN = Screens.Name("DAC", "Sommaire");

        /// <summary>
        /// Every tag below uses the same "DAC"/"Sommaire" prefix plus an ASCII button label, and is
        /// marked as navigation.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name("DAC", "Sommaire", "Back")
                                                               .Navigation();

        internal static readonly ActionTag CLICK_ON_START_MY_ACTIVITIES =
            Tags.Name("DAC", "Sommaire", "Commencer_Activites")
                .Navigation();

        internal static readonly ActionTag CLICK_ON_EDIT_MY_ACTIVITIES = Tags.Name("DAC",
                                                                                  "Sommaire",
                                                                                  "Modifier_Activites")
                                                                             .Navigation();

        internal static readonly ActionTag CLICK_ON_START_MY_JOB_SEARCH =
            Tags.Name("DAC", "Sommaire", "Continuer_Recherche_emploi")
                .Navigation();

        internal static readonly ActionTag CLICK_ON_EDIT_MY_JOB_SEARCH =
            Tags.Name("DAC", "Sommaire", "Modifier_Recherche_emploi")
                .Navigation();

        internal static readonly ActionTag CLICK_ON_START_SPECIAL_SITUATIONS =
            Tags.Name("DAC", "Sommaire", "Continuer_Situations_particulieres")
                .Navigation();

        internal static readonly ActionTag CLICK_ON_EDIT_SPECIAL_SITUATIONS =
            Tags.Name("DAC", "Sommaire", "Modifier_Situations_particulieres")
                .Navigation();

        /// <summary>
        /// Sent for the startMaintainRegistrationClicked key, even though the field name says
        /// validate declaration.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_VALIDATE_DECLARATION =
            Tags.Name("DAC", "Sommaire", "Continuer_Valider_declaration")
                .Navigation();

        private const string STEPS_SUB_CHAPTER = "Sommaire";

        private readonly IAtInternetFacade _atInternet;

        /// <summary>
        /// The constructor runs Initialize itself, so creating the object is enough to register
        /// everything. No separate setup call is needed.
        /// </summary>
        public XitiDacStepsConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            Initialize();
        }

        /// <summary>
        /// Maps tracker keys straight to fixed tags, with no handler methods, because these tags do
        /// not depend on the view model.
        /// </summary>
        private void Initialize()
        {
            _atInternet.RegisterScreen("DacStepsPageTracker.pageLaunched", STEPS_SCREEN);

            _atInternet.RegisterEvent("DacStepsPageTracker.goBack", CLICK_ON_BACK);

            _atInternet.RegisterEvent("DacStepsPageTracker.startMyActivitiesClicked", CLICK_ON_START_MY_ACTIVITIES);

            _atInternet.RegisterEvent("DacStepsPageTracker.editMyActivitiesClicked", CLICK_ON_EDIT_MY_ACTIVITIES);

            _atInternet.RegisterEvent("DacStepsPageTracker.startMyJobSearchClicked", CLICK_ON_START_MY_JOB_SEARCH);

            _atInternet.RegisterEvent("DacStepsPageTracker.editMyJobSearchClicked", CLICK_ON_EDIT_MY_JOB_SEARCH);

            _atInternet.RegisterEvent(
                "DacStepsPageTracker.startSpecialSituationsClicked",
                CLICK_ON_START_SPECIAL_SITUATIONS);

            _atInternet.RegisterEvent(
                "DacStepsPageTracker.editSpecialSituationsClicked",
                CLICK_ON_EDIT_SPECIAL_SITUATIONS);

            _atInternet.RegisterEvent(
                "DacStepsPageTracker.startMaintainRegistrationClicked",
                CLICK_ON_VALIDATE_DECLARATION);
        }
    }
}

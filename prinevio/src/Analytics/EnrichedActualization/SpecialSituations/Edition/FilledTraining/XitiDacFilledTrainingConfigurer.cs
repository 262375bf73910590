/*
 * Registers one screen and one back event with the tracking facade, pairing two fixed string keys
 * with values built once in static fields. Registration runs from the constructor, so creating an
 * instance is the whole setup.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Edition.FilledTraining
{
    /// <summary>
    /// Training has one screen and one back action, both fixed, so no handler methods are needed.
    /// </summary>
    public class XitiDacFilledTrainingConfigurer
    {
        /// <summary>
        /// Third part of the screen name only; the back event tag omits it.
        /// </summary>
        private const string TRAINING_INTERNSHIP_SUB_SUB_CHAPTER = "Formation_stage";

        #region Screen

        internal static readonly string TRAINING_SCREEN = Screens.Name("DAC", "Situations_particulieres", TRAINING_INTERNSHIP_SUB_SUB_CHAPTER, "Ajout_formation");

        #endregion

        #region Event

        internal static readonly ActionTag CLICK_TRAINING_ON_BACK = Tags.Name("DAC", "Situations_particulieres", "Ajout_formation", "Back").Navigation();

        #endregion

        private readonly IAtInternetFacade _atInternet;

        public XitiDacFilledTrainingConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            // Must follow the assignment above, because Initialize calls _atInternet.
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("DacFilledTrainingPageTracker.pageLaunched", TRAINING_SCREEN);
            _atInternet.RegisterEvent("DacFilledTrainingPageTracker.goBack", CLICK_TRAINING_ON_BACK);
        }
    }
}

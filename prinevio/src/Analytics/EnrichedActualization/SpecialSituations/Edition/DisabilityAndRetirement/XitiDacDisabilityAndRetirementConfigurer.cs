/*
 * Tags an AT Internet page for the DAC pensions edit page, choosing between a disability screen
 * and a retirement screen. The constructor registers the single page-launch callback at once, so
 * creating an instance is enough to start tracking.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.DisabilityAndRetirement;

namespace prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Edition.DisabilityAndRetirement
{
    public class XitiDacDisabilityAndRetirementConfigurer
    {
        private const string SUB_SUB_CHAPTER = "Pensions";

        #region Screens

        /// <summary>
        /// Both screens share their first three segments and differ only in the last one.
        /// </summary>
        internal static readonly string DISABILITY_SCREEN = Screens.Name("DAC", "Situations_particulieres", SUB_SUB_CHAPTER, "Ajout_invalidite");

        internal static readonly string RETIREMENT_SCREEN = Screens.Name("DAC", "Situations_particulieres", SUB_SUB_CHAPTER, "Ajout_retraite");

        #endregion

        private readonly IAtInternetFacade _atInternet;

        public XitiDacDisabilityAndRetirementConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen<IDacDisabilityAndRetirementViewModel>("DacDisabilityAndRetirementPageTracker.pageLaunched", HandleOnPageLaunched);
        }

        internal void HandleOnPageLaunched(IDacDisabilityAndRetirementViewModel vm)
        {
            // IsDisability true gives DISABILITY_SCREEN; false gives RETIREMENT_SCREEN.
            _atInternet.TagPage(vm.IsDisability ? DISABILITY_SCREEN : RETIREMENT_SCREEN);
        }
    }
}

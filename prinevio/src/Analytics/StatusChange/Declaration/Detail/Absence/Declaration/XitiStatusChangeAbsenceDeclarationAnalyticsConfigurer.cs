namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.Absence.Declaration
{
    using prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Declaration;
    using SeldeTo.Analytics.Providers.AtInternet;

    /// <summary>
    /// This class register each screens for <see cref="IStatusChangeAbsenceDeclarationAnalyticsEvent"/>
    /// </summary>
    public class XitiStatusChangeAbsenceDeclarationAnalyticsConfigurer
    {
        /// <summary>
        /// Screen's name
        /// </summary>
        internal static readonly string CHANGEMENT_SITUATION_ABSENCE_DECLARATION = Screens.Name(
            "Changement_situation",
            "Declaration_absence",
            "Declaration");

        /// <summary>
        /// The clic changement situation absence impact
        /// </summary>
        internal static readonly ActionTag CLIC_CHANGEMENT_SITUATION_ABSENCE_IMPACT =
            Tags.Name("Changement_situation", "Declaration_absence", "Popin_impact_situation").Click();

        /// <summary>
        /// Facade AtInternet used to send screens.
        /// </summary>
        private readonly IAtInternetFacade _facade;

        /// <summary>
        /// Construction of the class.
        /// </summary>
        /// <param name="facade">AtInternet's facade</param>
        public XitiStatusChangeAbsenceDeclarationAnalyticsConfigurer(IAtInternetFacade facade)
        {
            // The facade is stored before Initialize runs, because Initialize uses it straight
            // away.
            _facade = facade;
            // Screens and events are registered in the constructor, so building this object once
            // is enough to wire the tracking.
            Initialize();
        }

        /// <summary>
        /// Register all screens to <see cref="_facade"/> and 
        /// associate it with a key.
        /// </summary>
        private void Initialize()
        {
            // The screen key matches the one used by the Follow configurer for this page.
            _facade.RegisterScreen($"{nameof(StatusChangeAbsenceDeclarationPageTracker)}.pageLaunched", CHANGEMENT_SITUATION_ABSENCE_DECLARATION);
            // The impact button is tracked only here, as a click tag. The Follow configurer
            // registers no key for it.
            _facade.RegisterEvent($"{nameof(StatusChangeAbsenceDeclarationPageTracker)}.impactButtonClicked", CLIC_CHANGEMENT_SITUATION_ABSENCE_IMPACT);
        }
    }
}

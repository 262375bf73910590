namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.RetirementDeparture
{
    using prinevio.Sources.Pages.StatusChange.Declaration.Detail.RetirementDeparture;
    using SeldeTo.Analytics.Providers.AtInternet;

    /// <summary>
    /// This class register each screens for <see cref="IStatusChangeRetirementDepartureDeclarationAnalyticsEvent"/>
    /// </summary>
    public class XitiStatusChangeRetirementDepartureDeclarationAnalyticsConfigurer
    {
        /// <summary>
        /// Screen's name
        /// </summary>
        internal static readonly string CHANGEMENT_SITUATION_RETRAITE_DECLARATION = Screens.Name(
            "Changement_situation",
            "Declaration_depart_retraite",
            "Declaration");

        /// <summary>
        /// Facade AtInternet used to send screens.
        /// </summary>
        private readonly IAtInternetFacade _facade;

        /// <summary>
        /// Construction of the class.
        /// </summary>
        /// <param name="facade">AtInternet's facade</param>
        public XitiStatusChangeRetirementDepartureDeclarationAnalyticsConfigurer(IAtInternetFacade facade)
        {
            // The facade is stored before Initialize runs, because Initialize uses it straight
            // away.
            _facade = facade;
            // Screens are registered in the constructor, so building this object once is enough to
            // wire the tracking.
            Initialize();
        }

        /// <summary>
        /// Register all screens to <see cref="_facade"/> and 
        /// associate it with a key.
        /// </summary>
        private void Initialize()
        {
            // This key must match the one the Follow configurer registers, so that one page launch
            // reaches both providers.
            _facade.RegisterScreen($"{nameof(StatusChangeRetirementDepartureDeclarationPageTracker)}.pageLaunched", CHANGEMENT_SITUATION_RETRAITE_DECLARATION);
        }
    }
}

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.Absence.Introduction
{
    using prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Introduction;
    using SeldeTo.Analytics.Providers.AtInternet;

    /// <summary>
    ///     This class register each screens for
    ///     <see cref="IStatusChangeAbsenceIntroductionAnalyticsEvent" />
    /// </summary>
    public class XitiStatusChangeAbsenceIntroductionAnalyticsConfigurer
    {
        /// <summary>
        ///     Screen's name
        /// </summary>
        internal static readonly string CHANGEMENT_SITUATION_ABSENCE_INFORMATION = Screens.Name(
            "Changement_situation",
            "Declaration_absence",
            "Information");

        /// <summary>
        ///     Facade AtInternet used to send screens.
        /// </summary>
        private readonly IAtInternetFacade _facade;

        /// <summary>
        ///     Construction of the class.
        /// </summary>
        /// <param name="facade">AtInternet's facade</param>
        public XitiStatusChangeAbsenceIntroductionAnalyticsConfigurer(IAtInternetFacade facade)
        {
            // The facade is stored before Initialize runs, because Initialize uses it straight
            // away.
            _facade = facade;
            // Screens are registered in the constructor, so building this object once is enough to
            // wire the tracking.
            Initialize();
        }

        /// <summary>
        ///     Register all screens to <see cref="_facade" /> and
        ///     associate it with a key.
        /// </summary>
        private void Initialize()
        {
            // The last segment is "Information", not "Declaration", which keeps this introduction
            // screen apart from the absence declaration screen.
            _facade.RegisterScreen($"{nameof(StatusChangeAbsenceIntroductionPageTracker)}.pageLaunched",
                CHANGEMENT_SITUATION_ABSENCE_INFORMATION);
        }
    }
}

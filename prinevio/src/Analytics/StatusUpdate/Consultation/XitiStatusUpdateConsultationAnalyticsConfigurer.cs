/*
 * Registers the launch, edit and period view keys of the consultation page with AT Internet,
 * mapping them to one screen name and two action tags. Registration runs in the constructor, so
 * creating the object is enough to activate it. The period view key has no handler in the Follow
 * configurer for this page, which takes period viewing from the view model instead.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.StatusUpdate.Consultation;

namespace prinevio.Sources.Analytics.StatusUpdate.Consultation
{
    public class XitiStatusUpdateConsultationAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _facade;

        internal static readonly string CONSULTATION_ACTU = Screens.Name("Actu_avec_evenement", "Consultation_declaration");

        /// <summary>
        /// Edit is tagged as navigation, and period viewing as a plain click.
        /// </summary>
        internal static readonly ActionTag CLIC_MODIFIER_ACTUALISATION = Tags.Name("Actu_avec_evenement", "Modifier_actualisation").Navigation();
        internal static readonly ActionTag CLIC_CONSULTER_PERIODES_ACTUALISATION = Tags.Name("Actu_avec_evenement", "Consulter_périodes").Click();

        public XitiStatusUpdateConsultationAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("StatusUpdateConsultationPageTracker.pageLaunched", CONSULTATION_ACTU);
            _facade.RegisterEvent("StatusUpdateConsultationPageTracker.editClicked", CLIC_MODIFIER_ACTUALISATION);
            _facade.RegisterEvent("StatusUpdateConsultationPageTracker.periodShowed", CLIC_CONSULTER_PERIODES_ACTUALISATION);
        }
    }
}

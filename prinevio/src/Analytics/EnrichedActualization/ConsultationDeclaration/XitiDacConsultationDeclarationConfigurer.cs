/*
 * Registers the declaration consultation page with AT Internet at construction. The launch key is
 * tied to a fixed screen name, and the close, back and PDF keys to fixed action tags, with no
 * handlers or per-declaration data.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.EnrichedActualization.ConsultationDeclaration
{
    public class XitiDacConsultationDeclarationConfigurer
    {
        public static readonly string CONSULTATION_SCREEN = Screens.Name("DAC", "Consultation_declaration");
        private const string CONSULTATION_DECLARATION_SUB_CHAPTER = "Consultation_declaration";

        /// <summary>
        /// Its label is Retour and it is registered on the close key, matching the Follow event's
        /// mapping of Close to Retour.
        /// </summary>
        public static readonly ActionTag CLICK_ON_CONTINUE = Tags.Name("DAC", CONSULTATION_DECLARATION_SUB_CHAPTER, "Retour").Navigation();
        public static readonly ActionTag CLICK_ON_BACK = Tags.Name("DAC", CONSULTATION_DECLARATION_SUB_CHAPTER, "Back").Navigation();
        public static readonly ActionTag CLICK_ON_DOWNLOAD_PDF = Tags.Name("DAC", CONSULTATION_DECLARATION_SUB_CHAPTER, "Telecharger_pdf").Download();

        private readonly IAtInternetFacade _atInternet;

        public XitiDacConsultationDeclarationConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("DacConsultationDeclarationPageTracker.pageLaunched", CONSULTATION_SCREEN);
            _atInternet.RegisterEvent("DacConsultationDeclarationPageTracker.close", CLICK_ON_CONTINUE);
            _atInternet.RegisterEvent("DacConsultationDeclarationPageTracker.goBack", CLICK_ON_BACK);
            _atInternet.RegisterEvent("DacConsultationDeclarationPageTracker.downloadPdf", CLICK_ON_DOWNLOAD_PDF);
        }
    }
}

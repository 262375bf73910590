/*
 * At construction, registers the AT Internet screen name for the upload introduction page launch.
 * No actions are tagged here.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Upload.Introduction
{
    public class XitiUploadIntroductionAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _facade;

        public XitiUploadIntroductionAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("UploadIntroductionPageTracker.pageLaunched", JUSTIFICATIF_ENVOIE_INFORMATION);
        }

        internal static readonly string JUSTIFICATIF_ENVOIE_INFORMATION = Screens.Name("Mes_justificatifs", "Envoyer_justificatif", "Information");
    }
}

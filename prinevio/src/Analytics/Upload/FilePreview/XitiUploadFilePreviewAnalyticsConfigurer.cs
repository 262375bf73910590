/*
 * At construction, registers the AT Internet screen name for the file preview shown before
 * sending. No actions are tagged for this page.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Upload.FilePreview
{
    public class XitiUploadFilePreviewAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _facade;

        public XitiUploadFilePreviewAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("UploadFilePreviewPageTracker.pageLaunched", JUSTIFICATIF_ENVOIE_PREVIEW_AVANT_ENVOIE);
        }

        internal static readonly string JUSTIFICATIF_ENVOIE_PREVIEW_AVANT_ENVOIE = Screens.Name("Mes_justificatifs", "Envoyer_justificatif", "previsualiser_avant_envoi");
    }
}

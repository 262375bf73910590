/*
 * Registers with AT Internet, in the constructor, the screen name for the upload summary page and
 * a tag for its preview button.
 */
using prinevio.Sources.Pages.Upload.Preview;
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Upload.Preview
{
    public class XitiUploadPreviewAnalyticsConfigurer
    {
        internal static readonly string JUSTIFICATIF_ENVOIE_RECAPITULATIF =
            Screens.Name("Mes_justificatifs", "Envoyer_justificatif", "Recapitulatif_envoi");

        /// <summary>
        /// Download() rather than Click() marks the preview as a download action; the same
        /// PreviewButtonClickedKey also sets the viewed flag in the FollowAnalytics summary
        /// configurer.
        /// </summary>
        internal static readonly ActionTag CLIC_JUSTIFICATIF_ENVOIE_PREVISUALISER =
            Tags.Name("Mes_justificatifs", "Envoyer_justificatif", "Previsualiser").Download();
        
        private readonly IAtInternetFacade _facade;
        
        public XitiUploadPreviewAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen(
                UploadPreviewPageTracker.PageLaunchedKey, JUSTIFICATIF_ENVOIE_RECAPITULATIF
            );
            _facade.RegisterEvent(
                UploadPreviewPageTracker.PreviewButtonClickedKey, CLIC_JUSTIFICATIF_ENVOIE_PREVISUALISER
            );
        }
    }
}

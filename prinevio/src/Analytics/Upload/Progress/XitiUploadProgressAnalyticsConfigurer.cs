/*
 * Registers with AT Internet, in the constructor, the screen name for the upload transfer page and
 * an Annuler click tag.
 */
using prinevio.Sources.Pages.Upload.Progress;
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Upload.Progress
{
    public class XitiUploadProgressAnalyticsConfigurer
    {
        internal static readonly string JUSTIFICATIF_ENVOIE_TRANSFERT =
            Screens.Name("Mes_justificatifs", "Envoyer_justificatif", "Transfert_envoi");

        internal static readonly ActionTag CLIC_JUSTIFICATIF_ANNULER_TRANSFERT =
            Tags.Name("Mes_justificatifs", "Envoyer_justificatif", "Annuler").Click();
        
        private readonly IAtInternetFacade _facade;
        
        public XitiUploadProgressAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen(
                UploadProgressPageTracker.PageLaunchedKey, JUSTIFICATIF_ENVOIE_TRANSFERT
            );
            // Cancel and back both send the same Annuler tag, so AT Internet reports them alike;
            // the FollowAnalytics transfer configurer records them separately as Annuler and Back.
            _facade.RegisterEvent(
                UploadProgressPageTracker.CancelButtonClickedKey, CLIC_JUSTIFICATIF_ANNULER_TRANSFERT
            );
            _facade.RegisterEvent(
                UploadProgressPageTracker.GoBackButtonClickedKey, CLIC_JUSTIFICATIF_ANNULER_TRANSFERT
            );
        }
    }
}

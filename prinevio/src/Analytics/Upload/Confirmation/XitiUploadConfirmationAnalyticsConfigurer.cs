/*
 * Registers the upload confirmation screen and two navigation tags with AT Internet, once, when
 * the instance is built.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Upload.Confirmation
{
    public class XitiUploadConfirmationAnalyticsConfigurer
    {
        /// <summary>
        /// Three-level screen path ending at the confirmation step.
        /// </summary>
        internal static readonly string JUSTIFICATIF_ENVOI_CONFIRMATION = Screens.Name("Mes_justificatifs", "Envoyer_justificatif", "Confirmation_envoi");

        internal static readonly ActionTag CLIC_JUSTIFICATIF_ENVOI_TERMINER = Tags.Name("Mes_justificatifs", "Envoyer_justificatif","Terminer").Navigation();
        internal static readonly ActionTag CLIC_JUSTIFICATIF_ENVOI_NOUVEL_ENVOI = Tags.Name("Mes_justificatifs", "Envoyer_justificatif", "Nouvel_envoi").Navigation();

        private readonly IAtInternetFacade _facade;

        public XitiUploadConfirmationAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("UploadConfirmationPageTracker.pageLaunched", JUSTIFICATIF_ENVOI_CONFIRMATION);
            // Only the end and new-send buttons get action tags here; the go-back notification is
            // not registered with this facade.
            _facade.RegisterEvent("UploadConfirmationPageTracker.endButtonClicked", CLIC_JUSTIFICATIF_ENVOI_TERMINER);
            _facade.RegisterEvent("UploadConfirmationPageTracker.newSentButtonClicked", CLIC_JUSTIFICATIF_ENVOI_NOUVEL_ENVOI);
        }
    }
}

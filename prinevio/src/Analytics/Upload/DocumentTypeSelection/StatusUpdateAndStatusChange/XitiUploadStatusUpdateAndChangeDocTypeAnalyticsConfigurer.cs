/*
 * At construction, registers the AT Internet screen name for the status-update context page
 * launch. This is the only registration this class makes.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Upload.DocumentTypeSelection.StatusUpdateAndStatusChange
{
    public class XitiUploadStatusUpdateAndChangeDocTypeAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _facade;

        public XitiUploadStatusUpdateAndChangeDocTypeAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("UploadStatusUpdateAndChangeDocTypePageTracker.pageLaunched", JUSTIFICATIF_ENVOIE_CONTEXTE);
        }

        /// <summary>
        /// The static field is set before any instance exists, so it is ready when the constructor
        /// registers it.
        /// </summary>
        internal static readonly string JUSTIFICATIF_ENVOIE_CONTEXTE = Screens.Name("Mes_justificatifs", "Envoyer_justificatif", "Saisie_contexte_actu");
    }
}

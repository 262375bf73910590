/*
 * At construction, registers the AT Internet screen name for the DAL context page launch. No other
 * tracking is done for this page.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Upload.DocumentTypeSelection.AllocationRequest
{
    public class XitiUploadAllocationRequestDocTypeAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _facade;

        public XitiUploadAllocationRequestDocTypeAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("UploadAllocationRequestDocTypePageTracker.pageLaunched", JUSTIFICATIF_ENVOIE_CONTEXTE);
        }

        /// <summary>
        /// This static field is initialized before the first instance is created, so the name is
        /// ready when the constructor registers it.
        /// </summary>
        internal static readonly string JUSTIFICATIF_ENVOIE_CONTEXTE = Screens.Name("Mes_justificatifs", "Envoyer_justificatif", "Saisie_contexte_dal");
    }
}

/*
 * Registers the upload detail screen and three click tags with AT Internet, once, when the
 * instance is built. The view click is a download tag, while resend and archive are plain click
 * tags. The help and go-back notifications are not registered with this facade.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Upload.Detail
{
    public class XitiUploadDetailAnalyticsConfigurer
    {
        /// <summary>
        /// Two-level screen path, unlike the three-level paths of the other upload screens.
        /// </summary>
        internal static readonly string JUSTIFICATIF_DETAIL = Screens.Name("Mes_justificatifs", "Consultation_detail_justificatif");
        /// <summary>
        /// Download tag, since this click opens the document itself.
        /// </summary>
        internal static readonly ActionTag CLIC_JUSTIFICATIF_DETAIL_VOIR = Tags.Name("Mes_justificatifs", "Detail_PDF", "Voir_justificatif").Download();

        internal static readonly ActionTag CLIC_JUSTIFICATIF_DETAIL_RENVOYER = Tags.Name("Mes_justificatifs", "Detail_PDF", "Renvoyer_justificatif").Click();
        internal static readonly ActionTag CLIC_JUSTIFICATIF_DETAIL_ARCHIVER = Tags.Name("Mes_justificatifs", "Detail_PDF", "Archiver_justificatif").Click();

        /// <summary>
        /// Holds the same text as the second tag level written out in the tags above.
        /// </summary>
        private const string SOUS_CHAPITRE_DETAIL_PDF = "Detail_PDF";

        private readonly IAtInternetFacade _facade;

        public XitiUploadDetailAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("UploadDetailPageTracker.pageLaunched", JUSTIFICATIF_DETAIL);
            _facade.RegisterEvent("UploadDetailPageTracker.archiveButtonClicked", CLIC_JUSTIFICATIF_DETAIL_ARCHIVER);
            _facade.RegisterEvent("UploadDetailPageTracker.resentButtonClicked", CLIC_JUSTIFICATIF_DETAIL_RENVOYER);
            // The view click is tagged here, while the Follow configurer builds a separate read
            // event for the same click.
            _facade.RegisterEvent("UploadDetailPageTracker.showButtonClicked", CLIC_JUSTIFICATIF_DETAIL_VOIR);
        }
    }
}

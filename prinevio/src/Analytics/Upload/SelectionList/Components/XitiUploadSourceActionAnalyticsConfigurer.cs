/*
 * Registers AT Internet click tags for the three upload source actions under the same tracker keys
 * the follow analytics configurer listens to. Registration happens in the constructor, so creating
 * the instance is enough.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Upload.SelectionList.Components
{
    public class XitiUploadSourceActionAnalyticsConfigurer
	{
		private readonly IAtInternetFacade _facade;

		public XitiUploadSourceActionAnalyticsConfigurer(IAtInternetFacade facade)
		{
			_facade = facade;

			Initialize();
		}

		private void Initialize()
		{
			_facade.RegisterEvent("UploadSourceActionPageTracker.photoTaken", CLIC_JUSTIFICATIF_ENVOIE_APPAREIL_PHOTO);
            _facade.RegisterEvent("UploadSourceActionPageTracker.photoPicked", CLIC_JUSTIFICATIF_ENVOIE_GALERIE);
			_facade.RegisterEvent("UploadSourceActionPageTracker.filePicked", CLIC_JUSTIFICATIF_ENVOIE_FICHIERS);
		}

        /// <summary>
        /// Static initializers run before any instance constructor, so these tags already exist
        /// when Initialize registers them.
        /// </summary>
        internal static readonly ActionTag CLIC_JUSTIFICATIF_ENVOIE_APPAREIL_PHOTO = Tags.Name("Mes_justificatifs", "Envoyer_justificatif", "Appareil_photo").Click();

		internal static readonly ActionTag CLIC_JUSTIFICATIF_ENVOIE_GALERIE = Tags.Name("Mes_justificatifs", "Envoyer_justificatif", "Galerie").Click();

		internal static readonly ActionTag CLIC_JUSTIFICATIF_ENVOIE_FICHIERS = Tags.Name("Mes_justificatifs", "Envoyer_justificatif", "Fichiers").Click();
	}
}

/*
 * Registers AT Internet tags for the status-update confirmation page shown with attachments: a
 * screen name for its launch and three navigation action tags for the upload-later, upload-now and
 * done buttons. The three tags share the Actu_avec_evenement chapter and the Upload_justificatif
 * level and differ only in their last part. Registration runs from the constructor, so building
 * the object is enough to wire the facade.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.StatusUpdate.Confirmation.Attachment
{
	using static Tags;

	public class XitiStatusUpdateConfirmationAttachmentAnalyticsConfigurer
	{
		internal static readonly string CONFIRMATION_ACTU =
			Screens.Name("Actu_avec_evenement", "Confirmation_actu_Justificatifs");

		internal static readonly ActionTag CLIC_ACTU_UPLOAD_PLUS_TARD =
			Name("Actu_avec_evenement", "Upload_justificatif", "Plus_tard").Navigation();

		internal static readonly ActionTag CLIC_ACTU_UPLOAD_MAINTENANT =
			Name("Actu_avec_evenement", "Upload_justificatif", "Maintenant").Navigation();

		internal static readonly ActionTag CLIC_ACTU_TERMINER =
			Name("Actu_avec_evenement", "Upload_justificatif", "Terminer").Navigation();

		private readonly IAtInternetFacade _facade;

		public XitiStatusUpdateConfirmationAttachmentAnalyticsConfigurer(IAtInternetFacade facade)
		{
			_facade = facade;
			Initialize();
		}

		private void Initialize()
		{
			_facade.RegisterScreen(
				"StatusUpdateConfirmationAttachmentPageTracker.pageLaunched", CONFIRMATION_ACTU);
			_facade.RegisterEvent(
				"StatusUpdateConfirmationAttachmentPageTracker.uploadLaterButtonClicked", CLIC_ACTU_UPLOAD_PLUS_TARD);
			_facade.RegisterEvent(
				"StatusUpdateConfirmationAttachmentPageTracker.uploadNowButtonClicked", CLIC_ACTU_UPLOAD_MAINTENANT);
			_facade.RegisterEvent(
				"StatusUpdateConfirmationAttachmentPageTracker.doneButtonClicked", CLIC_ACTU_TERMINER);
		}
	}
}

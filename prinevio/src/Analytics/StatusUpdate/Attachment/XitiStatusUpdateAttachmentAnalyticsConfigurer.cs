/*
 * Registers one AT Internet screen name for the status-update attachment page launch from the
 * constructor, on the same tracker key the follow-analytics attachment configurer uses.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.StatusUpdate.Attachment
{
	using static Screens;

	public class XitiStatusUpdateAttachmentAnalyticsConfigurer
	{
		internal static readonly string CONSULTATION_ATTACHMENT_ACTU =
			Name("Actu_avec_evenement", "Consultation_justificatif");

		private readonly IAtInternetFacade _facade;

		public XitiStatusUpdateAttachmentAnalyticsConfigurer(IAtInternetFacade facade)
		{
			_facade = facade;
			Initialize();
		}

		private void Initialize()
		{
			_facade.RegisterScreen(
				"StatusUpdateAttachmentPageTracker.pageLaunched", CONSULTATION_ATTACHMENT_ACTU);
		}
	}
}

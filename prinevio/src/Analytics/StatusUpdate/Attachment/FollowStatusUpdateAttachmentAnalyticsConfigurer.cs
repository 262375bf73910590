/*
 * Records a follow-analytics screen tag and an exit event for the status-update attachment screen.
 * Initialize registers the page-launch and go-back handlers and creates the first exit event. Page
 * launch starts a fresh event and tags the screen, and go-back marks the exit action.
 * HandleScreenExiting sends the event when the attachment screen is left, then replaces it.
 */
using System;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.StatusUpdate.Attachment;

namespace prinevio.Sources.Analytics.StatusUpdate.Attachment
{
	public class FollowStatusUpdateAttachmentAnalyticsConfigurer
		: BaseFollowAnalyticsConfigurer<StatusUpdateAttachmentViewModel>
	{
		public const string CONSULTATION_ATTACHMENT_ACTU = "Actualisation Justificatifs";

		/// <summary>
		/// Holds the same text as CONSULTATION_ATTACHMENT_ACTU, which lets HandleScreenExiting
		/// recognise the screen tagged on launch.
		/// </summary>
		public const string EVT_ON_LEAVING = "Actualisation Justificatifs";

		private FollowAnalyticsEvent _exitEvent;

		public FollowStatusUpdateAttachmentAnalyticsConfigurer()
		{
		}

		public FollowStatusUpdateAttachmentAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(
			followAnalytics)
		{
		}

		public override void Initialize()
		{
			base.Initialize();

			RegisterScreen("StatusUpdateAttachmentPageTracker.pageLaunched",
				(Action<StatusUpdateAttachmentViewModel>) HandlePageLaunched);
			RegisterEvent("StatusUpdateAttachmentPageTracker.goBack",
				(Action<StatusUpdateAttachmentViewModel>) HandleGoBack);

			Reset();
		}

		private void Reset()
		{
			_exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
		}

		public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
		{
			if (e.Info.ScreenName == EVT_ON_LEAVING)
			{
				TagExitEvent(_exitEvent, e.Info.DestScreenName);
				Reset();
			}
		}

		public void HandlePageLaunched(StatusUpdateAttachmentViewModel vm)
		{
			Reset();
			FollowAnalytics.TagScreen(CONSULTATION_ATTACHMENT_ACTU);
		}

		public void HandleGoBack(StatusUpdateAttachmentViewModel vm)
		{
			_exitEvent.ExitAction = "Back";
		}
	}
}

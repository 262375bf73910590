/*
 * Registers the AT Internet screen name for the status-update calendar list launch from the
 * constructor, on the same tracker key as the follow-analytics calendar list configurer.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.StatusUpdate.Calendar.List
{
	using static Screens;
		
	public class XitiStatusUpdateCalendarListAnalyticsConfigurer
	{
		internal static readonly string CALENDRIER_LISTE =
			Name("Calendrier_actualisation", "Liste_periodes");

		private readonly IAtInternetFacade _facade;

		public XitiStatusUpdateCalendarListAnalyticsConfigurer(IAtInternetFacade facade)
		{
			_facade = facade;
			Initialize();
		}

		private void Initialize()
		{
			_facade.RegisterScreen("StatusUpdateCalendarListPageTracker.pageLaunched", CALENDRIER_LISTE);
		}
	}
}

/*
 * Reports agency-detail page activity to IAnalyticsProxy. Each public method sends one key
 * constant with the view model, and the configurer registers its tag handlers under these same
 * constants.
 */
#region

using SeldeTo.Analytics;

#endregion

namespace prinevio.Sources.Pages.Agencies.Detail
{
	public class AgencyDetailPageTracker
	{
		/// <summary>
		/// Renaming any of these values also changes what XitiAgencyDetailAnalyticsConfigurer
		/// registers, because it references these constants.
		/// </summary>
		public const string PageLaunchedKey = "AgencyDetailPageTracker.pageLaunched";
		public const string MapButtonClickedKey = "AgencyDetailPageTracker.mapButtonClicked";
		public const string ItineraryButtonClickedKey = "AgencyDetailPageTracker.itineraryButtonClicked";
		public const string FavorisAddedKey = "AgencyDetailPageTracker.favorisAdded";

		private readonly IAnalyticsProxy _proxy;

		public AgencyDetailPageTracker(IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}

		/// <summary>
		/// Reported as a Screen; the three button methods below report Events.
		/// </summary>
		public virtual void PageLaunched(AgencyDetailViewModel vm)
		{
			_proxy.Screen(PageLaunchedKey, vm);
		}

		public virtual void MapButtonClicked(AgencyDetailViewModel vm)
		{
			_proxy.Event(MapButtonClickedKey, vm);
		}

		public virtual void ItineraryButtonClicked(AgencyDetailViewModel vm)
		{
			_proxy.Event(ItineraryButtonClickedKey, vm);
		}

		public virtual void FavorisAdded(AgencyDetailViewModel vm)
		{
			_proxy.Event(FavorisAddedKey, vm);
		}
	}
}

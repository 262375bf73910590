/*
 * Reports agency-list page activity to IAnalyticsProxy, sending one key constant and the view
 * model per call. XitiAgenciesListAnalyticsConfigurer registers its handlers under these same
 * constants.
 */
#region

using SeldeTo.Analytics;

#endregion

namespace prinevio.Sources.Pages.Agencies.Search.List
{
	public class AgenciesListPageTracker
	{
		public const string PageLaunchedKey = "AgenciesListPageTracker.pageLaunched";
		public const string GeolocButtonClickedKey = "AgenciesListPageTracker.geolocButtonClicked";
		public const string MapButtonClickedKey = "AgenciesListPageTracker.mapButtonClicked";
		public const string FilterButtonClickedKey = "AgenciesListPageTracker.filterButtonClicked";

		private readonly IAnalyticsProxy _proxy;

		public AgenciesListPageTracker(IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}

		public virtual void PageLaunched(AgenciesListViewModel vm)
		{
			_proxy.Screen(PageLaunchedKey, vm);
		}

		/// <summary>
		/// Passes the view model even though the configurer's handlers for this key and for the map
		/// key take no arguments.
		/// </summary>
		public virtual void GeolocButtonClicked(AgenciesListViewModel vm)
		{
			_proxy.Event(GeolocButtonClickedKey, vm);
		}

		public virtual void MapButtonClicked(AgenciesListViewModel vm)
		{
			_proxy.Event(MapButtonClickedKey, vm);
		}

		public virtual void FilterButtonClicked(AgenciesListViewModel vm)
		{
			_proxy.Event(FilterButtonClickedKey, vm);
		}
	}
}

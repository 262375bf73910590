/*
 * Describes the data of a logout event that maps to a FollowAnalyticsEvent. The typology code and
 * label are read-only and change together through UpdateTypology.
 */
using SeldeTo.Analytics.Providers;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Model.User.Enum;

namespace prinevio.Sources.Analytics.Logout.Event
{
	public interface ILogoutEvent : IEventMapper<FollowAnalyticsEvent>
	{
		bool IsLogout { get; set; }

		UserCategory Category { get; set; }

		string TypologyCode { get; }

		string TypologieLabel { get; }

		void UpdateTypology(string code, string label);
	}
}

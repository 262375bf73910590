/*
 * Logout analytics event, separate from IEvent. It holds a logout flag and a user category. The
 * typology code and label are read-only here and are set together through UpdateTypology before
 * AsEvent.
 */
using prinevio.Sources.Model.User.Enum;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.Logout.Event
{
    public interface ILogoutEvent
    {
        bool IsLogout { get; set; }
        UserCategory Category { get; set; }
        string TypologyCode { get; }
        string TypologieLabel { get; }
        void UpdateTypology(string code, string label);
        FollowAnalyticsEvent AsEvent();
    }
}

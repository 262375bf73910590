/*
 * Holds the state gathered before a logout or a session lock and turns it into a FollowAnalytics
 * event. AsEvent builds a new event on each call from the current property values, so the object
 * itself is never sent.
 */
using prinevio.Sources.Model.User.Enum;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Login.Valteren.Utils;

namespace prinevio.Sources.Analytics.Logout.Event
{
	public class LogoutEvent : ILogoutEvent
	{
		internal const string EVENT_NAME = "Déconnexion volontaire";
		internal const string ERASE_ALL_DATA_ATTRIBUTE = "Effacer toutes les données";
		internal const string CATEGORY_ATTRIBUTE = "Catégorie";
		internal const string TYPOLOGY_ATTRIBUTE = "Typologie";
		internal const string TYPOLOGY_LABEL_ATTRIBUTE = "Typologie libellé";
		internal const string POPULATION_ATTRIBUTE = "Population";

		public bool IsLogout { get; set; }

		public UserCategory Category { get; set; }

		public string TypologyCode { get; private set; }

		public string TypologieLabel { get; private set; }

		public void UpdateTypology(string code, string label)
		{
			TypologyCode = code;
			TypologieLabel = label;
		}

		public FollowAnalyticsEvent AsEvent()
		{
			var logoutEvent = new FollowAnalyticsEvent(EVENT_NAME);
			// True marks a full logout. The configurer sets false on the lock-session path.
			logoutEvent.SetBoolean(ERASE_ALL_DATA_ATTRIBUTE, IsLogout);
			logoutEvent.SetString(CATEGORY_ATTRIBUTE, FollowAnalyticsUserHelper.GetUserCategory(Category));
			logoutEvent.SetString(TYPOLOGY_ATTRIBUTE, AttributeOrDefault(TypologyCode));
			logoutEvent.SetString(TYPOLOGY_LABEL_ATTRIBUTE, AttributeOrDefault(TypologieLabel));
			// Population is derived from the raw typology code, without the N/A default that the
			// two typology attributes get.
			logoutEvent.SetString(POPULATION_ATTRIBUTE, FollowAnalyticsUserHelper.GetUserPopulation(TypologyCode));
			return logoutEvent;
		}

		/// <summary>
		/// Null or empty becomes N/A, so a missing typology still sends a non-empty attribute.
		/// </summary>
		private string AttributeOrDefault(string value) => string.IsNullOrEmpty(value) ? "N/A" : value;
	}
}

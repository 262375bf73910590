/*
 * Sends a FollowAnalytics event when the user logs out or locks the session. Autofac calls Start,
 * which registers the tracker handlers and creates the first pending event through the factory.
 * Typology and category notifications fill the pending event. A logout or lock click sets
 * IsLogout, tags the event and replaces it with a fresh one.
 */
using Autofac;
using prinevio.Sources.Analytics.Logout.Event;
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Model.User.Enum;

namespace prinevio.Sources.Analytics.Logout
{
	public class FollowAnalyticsLogoutConfigurer : IStartable
	{
		private readonly IFollowAnalyticsFacade _followAnalyticsFacade;
		private readonly Func<ILogoutEvent> _eventFactory;

		public ILogoutEvent Event { get; private set; }

		public FollowAnalyticsLogoutConfigurer(IFollowAnalyticsFacade followAnalyticsFacade)
			: this(followAnalyticsFacade, () => new LogoutEvent())
		{
		}

		public FollowAnalyticsLogoutConfigurer(
			IFollowAnalyticsFacade followAnalyticsFacade,
			Func<ILogoutEvent> eventFactory)
		{
			_followAnalyticsFacade = followAnalyticsFacade;
			_eventFactory = eventFactory;
		}

		public void Start()
		{
			RegisterTracker();
			// Reset runs after registration and creates the first Event. The handlers dereference
			// Event directly, without a null check.
			Reset();
		}

		private void RegisterTracker()
		{
			_followAnalyticsFacade.RegisterEvent("ValterenDisconnectPopupTracker.logoutClicked", HandleLogoutClicked);
			_followAnalyticsFacade.RegisterEvent("ValterenDisconnectPopupTracker.lockSessionClicked", HandleLockSessionClicked);
			_followAnalyticsFacade.RegisterEvent<string, string>("OAuth2WebConnectionPageTracker.valterenUserTypology", HandleUserTypologyRetrieved);
			_followAnalyticsFacade.RegisterEvent<UserCategory>("OAuth2WebConnectionPageTracker.valterenUserCategory", HandleUserCategoryRetrieved);
		}

		private void SendEvent()
		{
			if (Event != null)
			{
				_followAnalyticsFacade.TagEvent(Event.AsEvent());
			}

			// After sending, a new empty event replaces the old one. Typology and category
			// gathered earlier are not carried into a later logout unless they are retrieved
			// again.
			Reset();
		}

		private void Reset() => Event = _eventFactory();

		internal void HandleLogoutClicked()
		{
			Event.IsLogout = true;
			SendEvent();
		}

		internal void HandleLockSessionClicked()
		{
			Event.IsLogout = false;
			SendEvent();
		}

		internal void HandleUserTypologyRetrieved(string typologyCode, string typologyLabel) => Event.UpdateTypology(typologyCode, typologyLabel);

		internal void HandleUserCategoryRetrieved(UserCategory category) => Event.Category = category;
	}
}

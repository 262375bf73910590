/*
 * Connects the contact-info check page's tracker hooks to the follow analytics facade. Page launch
 * tags the screen by name, and each of the three button hooks sets the matching exit action on the
 * Event supplied by the base class.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.CheckUserContactInfo.Event;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.CheckUserContactInfo
{
    public class FollowCheckUserContactInfoAnalyticsConfigurer : BaseEventAnalyticsConfigurer<ICheckUserContactInfoEvent>
    {
        internal const string SCREEN = "Vérifier mes coordonnées";

        /// <summary>
        /// Default constructor supplies a factory that makes a new CheckUserContactInfoEvent, so
        /// callers only pass the facade.
        /// </summary>
        public FollowCheckUserContactInfoAnalyticsConfigurer
            (IFollowAnalyticsFacade followAnalytics) :
            this(followAnalytics, () => new CheckUserContactInfoEvent()) { }

        /// <summary>
        /// Takes the event factory explicitly, so a different ICheckUserContactInfoEvent can be
        /// injected; the factory and the screen name go to the base class.
        /// </summary>
        public FollowCheckUserContactInfoAnalyticsConfigurer
            (IFollowAnalyticsFacade followAnalytics,
                Func<ICheckUserContactInfoEvent> eventFactory) :
            base(followAnalytics, eventFactory, SCREEN) { }

        /// <summary>
        /// Hook names must match the keys the page tracker raises; the Xiti configurer registers
        /// the same four keys.
        /// </summary>
        protected override void RegisterTracker()
        {
            FollowAnalytics.RegisterScreen("CheckUserContactInfoPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent("CheckUserContactInfoPageTracker.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent("CheckUserContactInfoPageTracker.continueClicked", OnContinueClicked);
            FollowAnalytics.RegisterEvent("CheckUserContactInfoPageTracker.updateContactInfoClicked", OnUpdateContactInfoClicked);
        }

        internal void OnPageLaunched()
        {
            FollowAnalytics.TagScreen(SCREEN);
        }

        internal void OnBackClicked()
        {
            Event.SetExitAction(CheckUserContactInfoExitActionType.Back);
        }

        internal void OnContinueClicked()
        {
            Event.SetExitAction(CheckUserContactInfoExitActionType.Continue);
        }

        internal void OnUpdateContactInfoClicked()
        {
            Event.SetExitAction(CheckUserContactInfoExitActionType.UpdateContactInfo);
        }
    }
}

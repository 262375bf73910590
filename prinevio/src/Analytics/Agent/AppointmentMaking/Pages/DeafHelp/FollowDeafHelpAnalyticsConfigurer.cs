/*
 * Records analytics for the deaf and hard-of-hearing help page through the FollowAnalytics facade.
 * The base configurer receives the facade, a factory for the page's event and the screen name.
 * RegisterTracker then binds this page's tracker keys to handlers. The launch key tags the screen,
 * and each of the four button keys only records on the shared Event which exit action the user
 * took.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.DeafHelp.Event;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.DeafHelp
{
    public class FollowDeafHelpAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IDeafHelpEvent>
    {
        /// <summary>
        /// Screen name is passed both to the base constructor and to TagScreen on page launch, so
        /// the two uses stay in step.
        /// </summary>
        internal const string SCREEN = "Sourds et malentendants";

        /// <summary>
        /// Default constructor builds a new DeafHelpEvent each time the factory is invoked; the
        /// second constructor lets a different factory be supplied.
        /// </summary>
        public FollowDeafHelpAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : this(followAnalytics,
            () => new DeafHelpEvent())
        {
        }

        public FollowDeafHelpAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics,
            Func<IDeafHelpEvent> eventFactory) : base(followAnalytics, eventFactory, SCREEN)
        {
        }

        protected override void RegisterTracker()
        {
            // The base class's registrations run before this page's keys are added.
            base.RegisterTracker();

            FollowAnalytics.RegisterScreen("DeafHelperPageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent("DeafHelperPageTracker.noClicked", OnNoClicked);
            FollowAnalytics.RegisterEvent("DeafHelperPageTracker.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent("DeafHelperPageTracker.magneticLoopClicked", OnMagneticLoopClicked);
            FollowAnalytics.RegisterEvent("DeafHelperPageTracker.transcriptionClicked", OnTranscriptionClicked);
        }

        internal void OnPageLaunched()
        {
            FollowAnalytics.TagScreen(SCREEN);
        }

        internal void OnNoClicked()
        {
            Event.SetExitAction(DeafHelpExitActionType.No);
        }

        internal void OnBackClicked()
        {
            Event.SetExitAction(DeafHelpExitActionType.Back);
        }

        internal void OnMagneticLoopClicked()
        {
            Event.SetExitAction(DeafHelpExitActionType.MagneticLoop);
        }

        internal void OnTranscriptionClicked()
        {
            Event.SetExitAction(DeafHelpExitActionType.Transcription);
        }
    }
}

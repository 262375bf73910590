/*
 * Connects the trackers of the video-call prerequisite page to the IVisioPrerequisiteEvent held by
 * the base configurer. Page launch tags the screen. Back, continue and PDF download each set the
 * exit action, and the computer click sets the consulted flag. The onMobileClicked key, which the
 * AT Internet configurer of this page registers, has no handler here.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.VisioPrerequisite.Event;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.VisioPrerequisite
{
    public class FollowVisioPrerequisiteAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IVisioPrerequisiteEvent>
    {
        internal const string SCREEN = "Prérequis canal visio";
        
        public FollowVisioPrerequisiteAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : 
            this(followAnalytics,() => new VisioPrerequisiteEvent())
        {
        }

        public FollowVisioPrerequisiteAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, 
            Func<IVisioPrerequisiteEvent> eventFactory) : 
            base(followAnalytics, eventFactory, SCREEN)
        {
        }
        
        protected override void RegisterTracker()
        {
            FollowAnalytics.RegisterScreen("VisioPrerequisitePageTracker.pageLaunched", OnPageLaunched);
            FollowAnalytics.RegisterEvent("VisioPrerequisitePageTracker.goBackClicked", OnBackClicked);
            FollowAnalytics.RegisterEvent("VisioPrerequisitePageTracker.continueClicked", ContinueClicked);
            FollowAnalytics.RegisterEvent("VisioPrerequisitePageTracker.downloadPdfClicked", DownloadPdfClicked);
            FollowAnalytics.RegisterEvent("VisioPrerequisitePageTracker.onComputerClicked", OnComputerClicked);
        }

        /// <summary>
        /// Only tags the screen; unlike the date-choice page, this event has no initialization
        /// step.
        /// </summary>
        internal void OnPageLaunched()
        {
            FollowAnalytics.TagScreen(SCREEN);
        }
        
        internal void OnBackClicked()
        {
            Event.SetExitAction(VisioPrerequisiteExitActionType.Back);
        }
        
        internal void ContinueClicked()
        {
            Event.SetExitAction(VisioPrerequisiteExitActionType.Continue);
        }
        
        /// <summary>
        /// Downloading the PDF counts as an exit action, while the computer choice counts as a
        /// flag.
        /// </summary>
        internal void DownloadPdfClicked()
        {
            Event.SetExitAction(VisioPrerequisiteExitActionType.Pdf);
        }
        
        /// <summary>
        /// Sets a flag rather than an exit action, so it does not replace the exit action already
        /// recorded.
        /// </summary>
        internal void OnComputerClicked()
        {
            Event.MarkByComputerConsulted();
        }
    }
}

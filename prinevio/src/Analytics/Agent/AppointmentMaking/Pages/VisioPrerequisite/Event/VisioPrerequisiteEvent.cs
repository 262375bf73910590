/*
 * Carries the analytics data of the video-call prerequisite step: the exit action handled by
 * BaseEvent, plus a flag telling whether the user chose the computer option. AsEvent adds that
 * flag as a boolean attribute to the base FollowAnalytics event.
 */
using System.Collections.Generic;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.VisioPrerequisite.Event
{
    public class VisioPrerequisiteEvent : BaseEvent<VisioPrerequisiteExitActionType>, IVisioPrerequisiteEvent
    {
        internal const string EVENT_NAME = "Prise RDV 4/8 - Prérequis canal visio";
        internal const string HAS_CONSULTED_BY_COMPUTER_ATTRIBUTE = "A consulté par ordinateur";
        /// <summary>
        /// PDF_EXIT_ACTION_LABEL is declared further down, but as a const it already has its value
        /// when this static initializer runs.
        /// </summary>
        internal static readonly IDictionary<VisioPrerequisiteExitActionType, string> ExitActionMapper =
            new Dictionary<VisioPrerequisiteExitActionType, string>
            {
                { VisioPrerequisiteExitActionType.Back, "Back" },
                { VisioPrerequisiteExitActionType.Continue, "Poursuivre" },
                { VisioPrerequisiteExitActionType.Pdf, PDF_EXIT_ACTION_LABEL }
            };

        private bool _byComputerConsulted;
        private const string PDF_EXIT_ACTION_LABEL = "Pdf";

        public VisioPrerequisiteEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMapper))
        {
        }
        
        /// <summary>
        /// Only ever set to true; nothing in this class clears it, so once set it stays true for
        /// this instance.
        /// </summary>
        public void MarkByComputerConsulted()
        {
            _byComputerConsulted = true;
        }
                
        public override FollowAnalyticsEvent AsEvent()
        {
            var followAnalyticsEvent = base.AsEvent();
            
            followAnalyticsEvent.SetBoolean(HAS_CONSULTED_BY_COMPUTER_ATTRIBUTE, _byComputerConsulted);
               
            return followAnalyticsEvent;
        }
    }
}

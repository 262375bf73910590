/*
 * Holds the analytics event for the appointment subject choice step and adds the chosen subject
 * label to what the base event produces. The configurer sets the label through
 * UpdateSelectedSubjectLabel, and AsEvent copies it into the outgoing event under the Motif
 * attribute.
 */
using System.Collections.Generic;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.Subjects.Event
{
    public class SubjectsEvent : BaseEvent<SubjectsExitActionType>, ISubjectsEvent
    {
        internal const string EVENT_NAME = "Prise RDV 3/8 - Choix du motif";
        internal const string SUBJECT_ATTRIBUTE = "Motif";
        internal const string SELECT_SUBJECT = "Choix motif";

        /// <summary>
        /// Maps each exit action to the text the base event reports; SelectSubject uses the
        /// SELECT_SUBJECT constant.
        /// </summary>
        internal static readonly IDictionary<SubjectsExitActionType, string> ExitActionMap =
            new Dictionary<SubjectsExitActionType, string>
            {
                {SubjectsExitActionType.Back, "Back"},
                {SubjectsExitActionType.SelectSubject, SELECT_SUBJECT}
            };

        public SubjectsEvent() : base(EVENT_NAME,
              ValueWrapper.FromMapping(ExitActionMap))
        {
        }
        
        /// <summary>
        /// Stays null until a subject is selected, so an event built before any selection carries a
        /// null Motif value.
        /// </summary>
        private string _selectedSubjectLabel;

        /// <summary>
        /// Joins subject and sub-subject with a dash: ("A", "B") gives "A-B", while ("A", null),
        /// ("A", "") or ("A", " ") give just "A".
        /// </summary>
        public void UpdateSelectedSubjectLabel(string subjectLabel, string subSubjectLabel)
        {
            _selectedSubjectLabel = string.IsNullOrWhiteSpace(subSubjectLabel)
                ? subjectLabel
                : string.Join("-", subjectLabel, subSubjectLabel);
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            var followAnalyticsEvent = base.AsEvent();
            followAnalyticsEvent.SetString(SUBJECT_ATTRIBUTE, _selectedSubjectLabel);
            return followAnalyticsEvent;
        }
    }
}

/*
 * Defines the analytics event for the appointment comment step, labelled step 6 of 8, with two
 * exit actions mapped to Back and Valider. EVENT_NAME and the map are internal, so other code in
 * the assembly can read them.
 */
using System.Collections.Generic;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.CommentAppointment.Event
{
    public class CommentAppointmentEvent : BaseEvent<CommentAppointmentExitActionType>, ICommentAppointmentEvent
    {
        internal const string EVENT_NAME = "Prise RDV 6/8 - Commentaire détail RDV";

        internal static readonly IDictionary<CommentAppointmentExitActionType, string> ExitActionMap = new Dictionary<CommentAppointmentExitActionType, string>
        {
            { CommentAppointmentExitActionType.Back , "Back"},
            { CommentAppointmentExitActionType.Validate , "Valider"}
        };

        public CommentAppointmentEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMap))
        {
        }
    }
}

using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.CommentAppointment.Event
{
    /// <summary>
    /// Event of the comment step of the appointment booking.
    /// </summary>
    public interface ICommentAppointmentEvent : IEvent<CommentAppointmentExitActionType>
    {
    }
}

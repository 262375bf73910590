/*
 * Tracking hooks for the comment page: launch, back and validation.
 */
namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.CommentAppointment
{
    public interface ICommentAppointmentPageTracker
    {
        void PageLaunched();
        void GoBackClicked();
        void ValidateClicked();
    }
}

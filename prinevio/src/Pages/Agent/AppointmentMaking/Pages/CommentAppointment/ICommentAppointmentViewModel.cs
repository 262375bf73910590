/*
 * Comment page view model; it adds only an Init call.
 */
namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.CommentAppointment
{
    public interface ICommentAppointmentViewModel : IPeViewModelBase
    {
        void Init();
    }
}

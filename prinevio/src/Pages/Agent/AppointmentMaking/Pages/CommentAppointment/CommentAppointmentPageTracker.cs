/*
 * Reports three user actions on the appointment comment page to an analytics proxy, each under a
 * fixed string key; the page launch is sent as a screen view, while the back and validate clicks
 * are sent as events.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.CommentAppointment
{
    public class CommentAppointmentPageTracker : ICommentAppointmentPageTracker
    {
        /// <summary>
        /// Keys are public constants prefixed with the class name and passed unchanged to the
        /// proxy.
        /// </summary>
        public const string PageLaunchedKey = "CommentAppointmentPageTracker.pageLaunched";
        public const string GoBackClickedKey = "CommentAppointmentPageTracker.goBackClicked";
        public const string ValidateClickedKey = "CommentAppointmentPageTracker.validateClicked";

        private readonly IAnalyticsProxy _proxy;

        public CommentAppointmentPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched()
        {
            _proxy.Screen(PageLaunchedKey);
        }

        public void GoBackClicked()
        {
            _proxy.Event(GoBackClickedKey);
        }

        public void ValidateClicked()
        {
            _proxy.Event(ValidateClickedKey);
        }
    }
}

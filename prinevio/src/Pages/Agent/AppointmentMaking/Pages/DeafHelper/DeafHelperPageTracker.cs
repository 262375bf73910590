/*
 * Reports analytics for the deaf-assistance page. Each public method forwards one fixed key to the
 * injected analytics proxy: the launch goes out as a screen view and every button press as an
 * event. Callers invoke the method that matches the user action, and the tracker holds no state
 * beyond the proxy.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.DeafHelper
{

    public class DeafHelperPageTracker : IDeafHelperPageTracker
    {
        /// <summary>
        /// Keys are public constants, each prefixed with the tracker's class name and distinct from
        /// the others.
        /// </summary>
        public const string PageLaunchedKey = "DeafHelperPageTracker.pageLaunched";
        public const string GoBackClickedKey = "DeafHelperPageTracker.goBackClicked";
        public const string YesClickedKey = "DeafHelperPageTracker.yesClicked";
        public const string NoClickedKey = "DeafHelperPageTracker.noClicked";
        public const string MagneticLoopClickedKey = "DeafHelperPageTracker.magneticLoopClicked";
        public const string TranscriptionClickedKey = "DeafHelperPageTracker.transcriptionClicked";

        private readonly IAnalyticsProxy _proxy;

        public DeafHelperPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched()
        {
            // Only the launch is sent through Screen; all other methods send through Event.
            _proxy.Screen(PageLaunchedKey);
        }

        public void GoBackClicked()
        {
            _proxy.Event(GoBackClickedKey);
        }

        public void YesClicked()
        {
            _proxy.Event(YesClickedKey);
        }

        public void NoClicked()
        {
            _proxy.Event(NoClickedKey);
        }

        public void MagneticLoopClicked()
        {
            _proxy.Event(MagneticLoopClickedKey);
        }

        public void TranscriptionClicked()
        {
            _proxy.Event(TranscriptionClickedKey);
        }
    }
}

/*
 * Turns user actions on the appointment-type choice page into analytics calls on the injected
 * proxy, keyed by the public constant strings. A page launch is sent as a screen view and every
 * other action as an event. TypeChoiceClicked maps each of the three appointment types to its own
 * event key, and the set of offered types is sent as the payload of one event.
 */
using System.Collections.Generic;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice
{
    public class AppointmentTypeChoicePageTracker : IAppointmentTypeChoicePageTracker
    {
        private readonly IAnalyticsProxy _proxy;

        public const string PageLaunchedKey            = "AppointmentTypeChoicePageTracker.pageLaunched";
        public const string GoBackClickedKey           = "AppointmentTypeChoicePageTracker.goBackClicked";
        public const string InAgencyClickedKey         = "AppointmentTypeChoicePageTracker.inAgencyClicked";
        public const string ByPhoneClickedKey          = "AppointmentTypeChoicePageTracker.byPhoneClicked";
        public const string ByVisioClickedKey          = "AppointmentTypeChoicePageTracker.byVisioClicked";
        public const string AppointmentTypeChoicesKey  = "AppointmentTypeChoicePageTracker.appointmentTypeChoices";

        public AppointmentTypeChoicePageTracker(IAnalyticsProxy proxy)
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

        public void TypeChoiceClicked(AppointmentType appointmentType)
        {
            // A value other than Agency, Phone or Visio matches no case, so nothing is sent for
            // it.
            switch (appointmentType)
            {
                case AppointmentType.Agency:
                    _proxy.Event(InAgencyClickedKey);
                    break;
                case AppointmentType.Phone:
                    _proxy.Event(ByPhoneClickedKey);
                    break;
                case AppointmentType.Visio:
                    _proxy.Event(ByVisioClickedKey);
                    break;
            }
        }

        public void TrackAppointmentTypeChoices(IEnumerable<AppointmentType> availableChoices)
        {
            // The whole collection goes out under one key; the view model fills it in phone,
            // agency, visio order.
            _proxy.Event(AppointmentTypeChoicesKey, availableChoices);
        }
    }
}

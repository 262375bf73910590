/*
 * Tracking hooks for the type choice page, recording the chosen type and the set of types offered.
 */
using System.Collections.Generic;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice
{
    public interface IAppointmentTypeChoicePageTracker
    {
        void PageLaunched();
        void GoBackClicked();
        void TypeChoiceClicked(AppointmentType appointmentType);
        void TrackAppointmentTypeChoices(IEnumerable<AppointmentType> availableChoices);
    }
}

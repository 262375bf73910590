/*
 * Declares the exit actions of the screen where the user picks how an appointment takes place (by
 * phone call, in agency or by visio). It also declares an event contract that receives the list of
 * choices actually displayed.
 */
using System.Collections.Generic;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.AppointmentTypeChoice.Event
{
    public enum AppointmentTypeChoiceExitActionType
    {
        Back,
        ByPhoneCall,
        InAgency,
        ByVisio
    }

    public interface IAppointmentChoiceTypeEvent : IEvent<AppointmentTypeChoiceExitActionType>
    {
        void UpdateDisplayedChoices(IEnumerable<AppointmentType> choices);        
    }
}

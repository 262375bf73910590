/*
 * Collects the user's choices while an appointment is being booked, in mutable properties that are
 * filled step by step.
 */
using System;
using System.Linq;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Summary;

namespace prinevio.Sources.Model.AppointmentMaking.Data
{
    public class AppointmentRequest
    {
        public string Email { get; set; }
        public string Phone { get; set; }
        public DeafHelpAssistance DeafHelpAssistance { get; set; }
        public Subject Subject { get; set; }
        public SubSubject SubSubject { get; set; }
        public AppointmentType Type { get; set; }
        public DateTime StartDateTime { get; set; }
        public int DurationInMinutes { get; set; }
        public decimal IdSubActivity { get; set; }
        public string Comment { get; set; }
        public ReminderType ReminderType { get; set; }
        public string ReminderContactPoint { get; set; }
        public AgencyInfo Agency { get; set; }

        /// <summary>
        /// An explicit SubSubject wins; otherwise the first of the subject's list is used. This
        /// returns null when Subject or its list is null, and First throws on an empty list.
        /// </summary>
        public SubSubject GetSubSubject() => SubSubject ?? Subject?.SubSubjects?.First();
    }
}

/*
 * An immutable appointment as it is shown to the user. It carries its type, start, duration,
 * subject, contact details, video-call URL, agency address, agent name and deaf-help assistance.
 */
using System;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Model.AppointmentMaking.Data
{
	public class Appointment
    {
        public string Id { get; }
        public AppointmentType Type { get; }
        public DateTime StartDateTime { get; }
        public int DurationInMinutes { get; }
        public string SubjectLabel { get; }
        public string Comment { get; }
        public string Phone { get; }
        public string UrlVisio { get; }
        public string AgencyFullAddress { get; }
        public string AgentFullName { get; }
        public DeafHelpAssistance DeafHelpAssistance { get; }

        /// <summary>
        /// Each argument is stored exactly as given, without checks, so null strings and
        /// non-positive durations reach readers unchanged.
        /// </summary>
        public Appointment(
            string id, 
            AppointmentType type, 
            DateTime startDateTime, 
            int durationInMinutes, 
            string subjectLabel, 
            string comment,
            string phone,
            string urlVisio,
            string agencyFullAddress,
            string agentFullName,
            DeafHelpAssistance deafHelpAssistance)
        {
            Id = id;
            Type = type;
            StartDateTime = startDateTime;
            DurationInMinutes = durationInMinutes;
            SubjectLabel = subjectLabel;
            Comment = comment;
            Phone = phone;
            UrlVisio = urlVisio;
            AgencyFullAddress = agencyFullAddress;
            AgentFullName = agentFullName;
            DeafHelpAssistance = deafHelpAssistance;
        }
    }
}

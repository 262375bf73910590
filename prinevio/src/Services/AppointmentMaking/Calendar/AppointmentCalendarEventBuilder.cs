/*
 * Turns either a booked Appointment or an AppointmentRequest into a PreparedCalendarEvent for the
 * device calendar. Both public methods feed the same private helpers, so title, description,
 * location and end time are derived the same way from either source. Per-type text comes from a
 * static table that pairs each AppointmentType with a title and a description format template, and
 * a type mapped to null yields an empty title and description.
 */
using System;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using prinevio.Sources.Res;
using NormeZo.CrossDevice.Composers;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.AppointmentMaking.Calendar
{
    public class AppointmentCalendarEventBuilder : IAppointmentCalendarEventBuilder
    {
        /// <summary>
        /// Shared by BuildTitle and BuildDescription; None maps to null, which both helpers turn
        /// into an empty string.
        /// </summary>
        private static readonly Mapper<AppointmentType, AppointmentTypeStrings> AppointmentTypesStringsMapper = new Mapper<AppointmentType, AppointmentTypeStrings>
        {
            { AppointmentType.Agency, new AppointmentTypeStrings(AppResources.CalendarEventAppointmentTypeAgencyTitle, AppResources.CalendarEventAppointmentTypeAgencyDescription) },
            { AppointmentType.Phone, new AppointmentTypeStrings( AppResources.CalendarEventAppointmentTypePhoneTitle, AppResources.CalendarEventAppointmentTypePhoneDescription) },
            { AppointmentType.Visio, new AppointmentTypeStrings (AppResources.CalendarEventAppointmentTypeVisioTitle, AppResources.CalendarEventAppointmentTypeVisioDescription) },
            { AppointmentType.None, null }
        };

        public PreparedCalendarEvent BuildFromAppointment(Appointment appointment)
        {
            var preparedCalendarEvent = new PreparedCalendarEventBuilder
            {
                Title = BuildTitle(appointment.Type, appointment.SubjectLabel),
                Description = BuildDescription(appointment.Type, appointment.StartDateTime, appointment.Comment, appointment.Phone),
                Location = BuildLocation(appointment.Type, appointment.AgencyFullAddress),
                StartDate = appointment.StartDateTime,
                EndDate = BuildEndDateTime(appointment.StartDateTime, appointment.DurationInMinutes)
            }.Build();

            return preparedCalendarEvent;
        }

        public PreparedCalendarEvent BuildFromAppointmentRequest(AppointmentRequest request)
        {
            // With no agency, the null-conditional gives null, and BuildLocation returns an empty
            // string.
            var preparedCalendarEvent = new PreparedCalendarEventBuilder
            {
                Title = BuildTitle(request.Type, request.GetSubSubject().Label),
                Description = BuildDescription(request.Type, request.StartDateTime, request.Comment, request.Phone),
                Location = BuildLocation(request.Type, request.Agency?.FullAddressWithName),
                StartDate = request.StartDateTime,
                EndDate = BuildEndDateTime(request.StartDateTime, request.DurationInMinutes)
            }.Build();

            return preparedCalendarEvent;
        }

        private string BuildTitle(AppointmentType type, string subSubjectLabel)
        {
            var appointmentTypeStrings = AppointmentTypesStringsMapper.ToOrDefault(type, null);

            if (appointmentTypeStrings == null)
            {
                return string.Empty;
            }

            // Joins the type title and the sub-subject label, e.g. title "T" and label "L" give "T
            // - L"; a null label is treated as empty, giving "T - ".
            return string.Join(" - ", appointmentTypeStrings.Title, subSubjectLabel);
        }

        private string BuildDescription(AppointmentType type, DateTime startDateTime, string comment, string phone)
        {
            var appointmentTypeStrings = AppointmentTypesStringsMapper.ToOrDefault(type, null);

            if (appointmentTypeStrings == null)
            {
                return string.Empty;
            }

            // The resource template receives the start date/time as {0}, the comment as {1} and
            // the phone as {2}; a template with malformed braces makes string.Format throw
            // FormatException.
            return string.Format(appointmentTypeStrings.DescriptionTemplate, startDateTime, comment, phone);
        }

        private string BuildLocation(AppointmentType appointmentType, string agencyAddress)
        {
            // Only agency appointments get a location; phone and visio events, and agency ones
            // without an address, get an empty string.
            if (appointmentType == AppointmentType.Agency && !string.IsNullOrEmpty(agencyAddress))
            {
                // Multi-line addresses become one line for the calendar field, e.g. "line1\nline2"
                // becomes "line1, line2".
                return agencyAddress.Replace("\n", ", ");
            }

            return string.Empty;
        }

        private DateTime BuildEndDateTime(DateTime startDateTime, int durationInMinutes)
        {
            // A start of 10:00 with 45 minutes gives 10:45; a duration of zero makes the end equal
            // the start.
            return startDateTime.Add(TimeSpan.FromMinutes(durationInMinutes));
        }

        /// <summary>
        /// Immutable pair of a localized title and a description format template for one
        /// appointment type.
        /// </summary>
        private class AppointmentTypeStrings
        {
            internal AppointmentTypeStrings(string title, string descriptionTemplate)
            {
                Title = title;
                DescriptionTemplate = descriptionTemplate;
            }

            internal string Title { get; }

            internal string DescriptionTemplate { get; }
        }
    }
}

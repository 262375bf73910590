/*
 * Builds the DTO sent to book an appointment from the AppointmentRequest model, splitting the
 * start into date and time strings and routing the reminder contact point to either the email or
 * the phone field according to the reminder type.
 */
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Summary;
using prinevio.Sources.Services.AppointmentMaking.Assemblers.Enums;
using prinevio.Sources.Services.AppointmentMaking.Dto;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
	public interface IAppointmentRequestAssembler
	{
		AppointmentRequestDto From(AppointmentRequest source);
	}

	public class AppointmentRequestAssembler : IAppointmentRequestAssembler
	{
		/// <summary>
		/// Wire values for ReminderMethod; note that the email method is sent as "MAIL".
		/// </summary>
		internal const string SMS = "SMS";
		internal const string EMAIL = "MAIL";

		public AppointmentRequestDto From(AppointmentRequest source)
		{
			if (source == null)
			{
				return null;
			}
			// Start is written as "yyyy-MM-dd" and "HH:mm", the same formats AppointmentAssembler
			// parses back. Only one of ReminderEmail and ReminderPhone is filled, matching the
			// reminder type; any other type leaves both null and sends an empty ReminderMethod.
			var dto = new AppointmentRequestDto
			{
				Email = source.Email,
				Phone = source.Phone,
				IdDeafHelp = DeafHelpAssistanceAssembler.ToDtoValue(source.DeafHelpAssistance),
				SubjectCode = source.Subject.Code,
				SubSubjectId = source.GetSubSubject().Id,
				SubSubjectLabel = source.GetSubSubject().Label,
				Type = AppointmentTypeAssembler.ToDtoValue(source.Type),
				IdActivity = source.IdSubActivity,
				Date = source.StartDateTime.ToString("yyyy-MM-dd"),
				Time = source.StartDateTime.ToString("HH:mm"),
				Duration = source.DurationInMinutes,
				Comment = source.Comment,
				ReminderMethod = ToString(source.ReminderType),
				ReminderEmail = source.ReminderType == ReminderType.Email ? source.ReminderContactPoint : null,
				ReminderPhone = source.ReminderType == ReminderType.Sms ? source.ReminderContactPoint : null
			};
			return dto;
		}

		/// <summary>
		/// Any reminder type other than Sms or Email maps to an empty string.
		/// </summary>
		private static string ToString(ReminderType appointmentType) {
			switch (appointmentType) {
				case ReminderType.Sms:
					return SMS;
				case ReminderType.Email:
					return EMAIL;
				default:
					return string.Empty;
			}
		}
	}
}

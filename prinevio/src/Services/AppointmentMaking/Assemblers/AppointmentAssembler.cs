/*
 * Maps appointment DTOs from the service layer into Appointment model objects, decoding the id,
 * parsing the date and time strings, and composing the agency address and agent name. The list
 * overload runs every DTO through the single-item mapping and sorts the results by start time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Services.AppointmentMaking.Assemblers.Enums;
using prinevio.Sources.Services.AppointmentMaking.Dto;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
	public interface IAppointmentAssembler
	{
		IEnumerable<Appointment> To(IEnumerable<AppointmentDto> source);

		Appointment To(AppointmentDto source);
	}

	public class AppointmentAssembler : IAppointmentAssembler
	{
		private static readonly ILogger Logger = Log.ForContext<AppointmentAssembler>();

		public IEnumerable<Appointment> To(IEnumerable<AppointmentDto> source)
		{
			if (source == null)
			{
				return new List<Appointment>();
			}
			// Sorted ascending by start, so entries whose date failed to parse carry DateTime's
			// default value and come first; a null sequence gives an empty list rather than null.
			return source.Select(To).OrderBy(appointment => appointment.StartDateTime).ToList();
		}
		public Appointment To(AppointmentDto source)
		{
			if (source == null)
			{
				return null;
			}
			var appointment = new Appointment(
				UrlDecode(source.Id),
				AppointmentTypeAssembler.FromDtoValue(source.Type),
				AssembleDateTime(source),
				source.DurationInMinutes,
				source.SubjectLabel,
				source.Comment,
				source.Phone,
				source.UrlVisio,
				AssembleAgencyFullAddress(source.Agency),
				AssembleAgentFullName(source.AgentFirstname, source.AgentLastname),
				DeafHelpAssistanceAssembler.FromDtoValue(source.IdDeafHelp)
			);
			return appointment;
		}

		private DateTime AssembleDateTime(AppointmentDto dto)
		{
			// Date and Time are joined with a space and must match the pattern exactly, so a time
			// of "9:05" fails because HH needs two digits.
			var success = DateTime.TryParseExact(dto.Date + " " + dto.Time, "yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var dateTime);
			if (!success)
			{
				Logger.Error("Invalid IncomingAppointmentsDto. Cannot parse date or time.");
				// A parse failure is logged and does not throw; the appointment simply gets the
				// default DateTime.
				return default(DateTime);
			}
			return dateTime;
		}

		private string AssembleAgencyFullAddress(AgencyDto dto)
		{
			return dto?.Address == null ? string.Empty : string.Join("\n", dto.LongLabel, dto.Address.Line4, dto.Address.Line6);
		}

		private string AssembleAgentFullName(string firstname, string lastname)
		{
			// string.Join treats a null part as empty, so a missing last name leaves a trailing
			// space.
			return string.Join(" ", firstname, lastname);
		}

		private string UrlDecode(string encodedId)
		{
			return WebUtility.UrlDecode(encodedId);
		}
	}
}

/*
 * Turns the planning DTO into per-agency lists of time slots. Weeks are flattened into slots from
 * each weekday, each slot is built from its day's date plus its parsed time, and the slots are
 * then grouped by agency id and sorted by start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Services.AppointmentMaking.Dto;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
	public interface IPlanningAssembler
	{
		List<Planning> FromDto(PlanningDto dto);
	}
	
	public class PlanningAssembler : IPlanningAssembler
	{
		public List<Planning> FromDto(PlanningDto dto)
		{
			// A non-positive AvailableTimeSlotNumber short-circuits to an empty list even if the
			// weeks contain slots.
			if (dto == null || dto.AvailableTimeSlotNumber <= 0)
			{
				return new List<Planning>();
			}

			var plannings = new List<Planning>();
			var agencies = FromDto(dto.Agencies);
			var timeSlots = FromDto(dto.Weeks);

			// With no agencies, every slot goes into a single planning whose agency is null.
			if (!agencies.Any()) {
				timeSlots = timeSlots.OrderBy(timeSlot => timeSlot.DateTime).ToList();
				plannings.Add(new Planning(timeSlots, null));
			} else {
				agencies.ForEach(agency => {
					// Slots whose agency id matches no listed agency are dropped, and agencies
					// without slots produce no planning.
					var planning = timeSlots.Where(timeSlot => timeSlot.IdAgency == agency.IdAgency).OrderBy(timeSlot => timeSlot.DateTime).ToList();
					if (planning.Any()) {
						plannings.Add(new Planning(planning, agency));
					}
				});
			}
			return plannings;
		}

		internal List<AgencyInfo> FromDto(List<AgencyInfoDto> dtos)
		{
			return dtos == null || !dtos.Any() ? new List<AgencyInfo>() : dtos.Select(dto => new AgencyInfo(dto.Name, dto.Address, dto.PostalCodeAndCity, dto.IdAgency)).ToList();
		}

		internal List<TimeSlot> FromDto(List<PlanningWeekDto> dtos)
		{
			if (dtos == null || !dtos.Any())
			{
				return new List<TimeSlot>();
			}

			var timeSlots = new List<TimeSlot>();
			// Only Monday to Friday are read; weekend days are ignored.
			dtos.ForEach(week => {
				timeSlots.AddRange(FromDto(week.Monday));
				timeSlots.AddRange(FromDto(week.Tuesday));
				timeSlots.AddRange(FromDto(week.Wednesday));
				timeSlots.AddRange(FromDto(week.Thursday));
				timeSlots.AddRange(FromDto(week.Friday));
			});
			return timeSlots;
		}

		internal List<TimeSlot> FromDto(PlanningDayDto dto)
		{
			if (dto?.TimeSlots == null)
			{
				return new List<TimeSlot>();
			}
			return dto.TimeSlots
				.Select(timeSlotDto => FromDto(dto.Date, timeSlotDto))
				.Where(timeSlot => timeSlot != null)
				.ToList();
		}

		internal TimeSlot FromDto(DateTime date, TimeSlotDto dto)
		{
			// A null DTO or an unparseable time gives null, which the day-level mapping filters
			// out.
			if (dto == null || !DateTime.TryParse(dto.Time, out var time))
			{
				return null;
			}
			// Keeps only the time of day from the parsed value, so day D with "09:30" gives D at
			// 09:30.
			var dateTime = date.Date + time.TimeOfDay;
			return new TimeSlot(dateTime, dto.Duration, dto.IdSubActivity, dto.idAgency);
		}
	}
}

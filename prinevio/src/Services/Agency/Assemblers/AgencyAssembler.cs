/*
 * Converts agency DTOs into AgencyData. The address is reduced to its non-blank lines, and the
 * weekly opening hours are rebuilt. Each day DTO gives a weekday and up to four time ranges: one
 * or two regular ranges and one or two Rdv ranges, depending on whether each all-day flag equals
 * TRUE_VALUE. A range is dropped when either bound is missing or unparsable. A day is kept only
 * when it maps to Monday through Saturday and still has at least one range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Services.Agency.Dto;
using NormeZo.Utils.Extensions.Collections;

namespace prinevio.Sources.Services.Agency.Assemblers
{
    public class AgencyAssembler : IAgencyAssembler
    {
        /// <summary>
        /// Flag value compared with IsOpenAllDay and IsOpenAllDayRdv. Any other value, including
        /// null, takes the separate morning and afternoon path.
        /// </summary>
        private const string TRUE_VALUE = "O";

        private readonly IAgencyTypeAssembler _agencyTypeAssembler;

        public AgencyAssembler(IAgencyTypeAssembler agencyTypeAssembler)
        {
            _agencyTypeAssembler = agencyTypeAssembler;
        }

        public IEnumerable<AgencyData> FromDto(IEnumerable<AgencyDto> dtos)
        {
            // Select is deferred, so each enumeration of the result assembles the agencies again.
            // A null input gives an empty list, and null items become null entries.
            return dtos?.Select(FromDto) ?? new List<AgencyData>();
        }

        public AgencyData FromDto(AgencyDto dto)
        {
            if (dto == null)
            {
                return null;
            }

            // Blank or missing lines are removed, so lines A, null, blank, B give the list [A, B].
            var addressLines = new List<string>
            {
                dto.MainAddress?.FirstLine,
                dto.MainAddress?.SecondLine,
                dto.MainAddress?.ThirdLine,
                dto.MainAddress?.FourthLine
            }.FindAll(line => !string.IsNullOrWhiteSpace(line));

            var openingTimeByDays = FromOpeningTimeByDayDto(dto.OpeningTimeByDays);

            return new AgencyData(
                type: _agencyTypeAssembler.FromDto(dto.Type),
                name: dto.Name,
                safirCode: dto.SafirCode,
                addressLines: addressLines,
                distance: dto.MainAddress?.Distance,
                latitude: dto.MainAddress?.Latitude,
                longitude: dto.MainAddress?.Longitude,
                openingTimeByDays: openingTimeByDays
            );
        }
        /// <summary>
        /// A null input gives an empty list. Otherwise input order is kept, and a day is added only
        /// when its number is 1 to 6 and it has at least one valid range. A day numbered 0 or 7 is
        /// dropped.
        /// </summary>
        internal IEnumerable<OpeningTimeByDay> FromOpeningTimeByDayDto(IEnumerable<OpeningTimeByDayDto> dtos)
        {
            if (dtos == null)
            {
                return new List<OpeningTimeByDay>();
            }

            var openingTimeByDays = new List<OpeningTimeByDay>();
            EnumerableExtensions.ForEach(
                source: dtos,
                action: dto =>
                {
                    var dayOfWeek = GetDayOfWeek(dto.Day);
                    var openingTimes = FromOpeningTimeByDay(dto);

                    if (dayOfWeek != DayOfWeek.Sunday && openingTimes.Any())
                    {
                        openingTimeByDays.Add(new OpeningTimeByDay(day: dayOfWeek, openingTimes: openingTimes));
                    }
                }
            );

            return openingTimeByDays;
        }

        private IEnumerable<OpeningTime> FromOpeningTimeByDay(OpeningTimeByDayDto dto)
        {
            var openingTimes = new List<OpeningTime>();

            // classic opening times
            if (dto.IsOpenAllDay == TRUE_VALUE)
            {
                // An all-day opening is a single range from the morning opening time to the
                // afternoon closing time. The midday fields are ignored.
                openingTimes.Add(FromOpeningTimeDto(dto.MorningOpeningTime, dto.AfternoonClosingTime));
            }
            else
            {
                openingTimes.Add(FromOpeningTimeDto(dto.MorningOpeningTime, dto.MorningClosingTime));
                openingTimes.Add(FromOpeningTimeDto(dto.AfternoonOpeningTime, dto.AfternoonClosingTime));
            }

            // appointment opening times
            if (dto.IsOpenAllDayRdv == TRUE_VALUE)
            {
                openingTimes.Add(FromOpeningTimeDto(dto.MorningOpeningTimeRdv, dto.AfternoonClosingTimeRdv, true));
            }
            else
            {
                openingTimes.Add(FromOpeningTimeDto(dto.MorningOpeningTimeRdv, dto.MorningClosingTimeRdv, true));
                openingTimes.Add(FromOpeningTimeDto(dto.AfternoonOpeningTimeRdv, dto.AfternoonClosingTimeRdv, true));
            }

            // Removes ranges whose bounds failed, so each day holds zero to four entries.
            return openingTimes.FindAll(openingTimeByDay => openingTimeByDay != null);
        }

        private OpeningTime FromOpeningTimeDto(string startString, string endString, bool isRdv = false)
        {
            var startTime = ParseTime(startString);
            var endTime = ParseTime(endString);

            // A bound equal to zero counts as missing, so a range starting at "00:00" is discarded
            // too.
            if (startTime != default(TimeSpan) && endTime != default(TimeSpan))
            {
                return new OpeningTime(startTime, endTime, isRdv);
            }
            return null;
        }

        /// <summary>
        /// Maps 1 to Monday through 6 to Saturday. Every other number falls to Sunday, which the
        /// caller drops.
        /// </summary>
        private DayOfWeek GetDayOfWeek(int day)
        {
            switch (day)
            {
                case 1:
                    return DayOfWeek.Monday;
                case 2:
                    return DayOfWeek.Tuesday;
                case 3:
                    return DayOfWeek.Wednesday;
                case 4:
                    return DayOfWeek.Thursday;
                case 5:
                    return DayOfWeek.Friday;
                case 6:
                    return DayOfWeek.Saturday;
                default:
                    return DayOfWeek.Sunday;
            }
        }

        private TimeSpan ParseTime(string time)
        {
            // Blank or unparsable input returns the zero TimeSpan, which FromOpeningTimeDto reads
            // as a missing bound.
            if (!string.IsNullOrWhiteSpace(time) && TimeSpan.TryParse(time, out var result))
            {
                return result;
            }
            return default(TimeSpan);
        }

        private bool IsOpeningTimeValid(OpeningTime openingTime)
        {
            return openingTime != null && openingTime.StartTime != default(TimeSpan) && openingTime.EndTime != default(TimeSpan);
        }
    }
}

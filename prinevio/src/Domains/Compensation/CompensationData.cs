/*
 * Holds compensation amounts, messages, dates and status for the domain layer, built from a
 * service response DTO through FromDto. The factory copies the DTO values across, translates the
 * DTO status enum into the domain status enum, and returns null when it is given no DTO.
 */
using System;
using prinevio.Sources.Services.Compensation.Dto;
using prinevio.Sources.Services.Compensation.Enum;

namespace prinevio.Sources.Domains.Compensation
{
    public class CompensationData
    {

        public CompensationData()
        {
        }

        public string MonthlyMessage { get; set; }

        public bool IsCompensated { get; set; }

        public DateTime AccountingDate { get; set; }
        
		public DateTime RemainingDate { get; set; }

		public string SuspensionMessage { get; set; }

		public string RemainingMessage { get; set; }

        public int RemainingDuration { get; set; }

        public double MonthlyAmount { get; set; }

        public bool HasRemaining { get; set; }

        /// <summary>
        /// Starts at NO_INFORMATIONS, so an instance built with the parameterless constructor or an
        /// unmatched DTO status still reports that status.
        /// </summary>
        public CompensationStatusEnum CompensationStatus { get; set; } = CompensationStatusEnum.NO_INFORMATIONS;


        /// <summary>
        /// Returns null rather than an empty instance for a null DTO, so callers must check the
        /// result before reading any property.
        /// </summary>
        public static CompensationData FromDto(CompensationResponseDto dto)
        {
            if (dto != null)
            {
                var result = new CompensationData
                {
                    MonthlyMessage = dto.MonthlyMessage,
                    MonthlyAmount = dto.MonthlyAmount,
                    SuspensionMessage = dto.SuspensionMessage,
                    RemainingMessage = dto.RemainingMessage,
                    RemainingDuration = dto.RemainingDuration,
                    HasRemaining = dto.HasRemaining,
                    IsCompensated = dto.IsCompensated,
                    AccountingDate = dto.AccountingDate,
                    RemainingDate = dto.RemainingDate
                };

                // Any DTO status outside these four cases matches nothing and keeps the
                // NO_INFORMATIONS default, so a new DTO enum member needs a matching case here.
                switch (dto.CompensationStatus)
                {
                    case CompensationStatusDtoEnum.NO_INFORMATIONS:
                        result.CompensationStatus = CompensationStatusEnum.NO_INFORMATIONS;
                        break;
                    case CompensationStatusDtoEnum.REMAINING:
                        result.CompensationStatus = CompensationStatusEnum.REMAINING;
                        break;
                    case CompensationStatusDtoEnum.SENT:
                        result.CompensationStatus = CompensationStatusEnum.SENT;
                        break;
                    case CompensationStatusDtoEnum.SUSPENDED:
                        result.CompensationStatus = CompensationStatusEnum.SUSPENDED;
                        break;
                }

                return result;
            }

            // Reached only when dto is null.
            return null;
        }
    }
}

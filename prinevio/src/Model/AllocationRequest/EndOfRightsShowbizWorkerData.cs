/*
 * Converts the end-of-rights consent DTO into model data. It maps the three-letter consent codes
 * to an enum and counts the days until the anniversary date only when that date falls within a
 * fixed warning window. The count depends on the current clock at conversion time, so it does not
 * update on its own afterwards.
 */
using System;
using prinevio.Sources.Services.Allocation.Dto;
using NormeZo.Time.NodaTime;

namespace prinevio.Sources.Model.AllocationRequest
{
    public class EndOfRightsShowbizWorkerData
    {
        /// <summary>
        /// Anniversaries further away than this leave RemainingDays at 0.
        /// </summary>
        private static readonly TimeSpan END_OF_RIGHTS_WARNING_PERIOD = TimeSpan.FromDays(15);
        
        public int RemainingDays { get; set; }
        public EndOfRightsShowbizWorkerConsentStatus ConsentStatus { get; set; }
        public DateTime DateOfConsent { get; set; }
        public DateTime AnniversaryDate { get; set; }
        
        public static EndOfRightsShowbizWorkerData FromDto(AllocationRequestReviewConsentDto dto)
        {
            if(dto == null)
                return null;

            var endOfRightsShowbizWorkerData = new EndOfRightsShowbizWorkerData();

            // Only "ACC", "DMD" and "DAL" are recognised, and the match is case-sensitive. Any
            // other code, null included, maps to UNKNOWN.
            switch (dto.ConsentStatus)
            {
                case "ACC":
                    endOfRightsShowbizWorkerData.ConsentStatus = EndOfRightsShowbizWorkerConsentStatus.ACCEPTED;
                    break;
                
                case "DMD":
                    endOfRightsShowbizWorkerData.ConsentStatus = EndOfRightsShowbizWorkerConsentStatus.ASKED;
                    break;
                
                case "DAL":
                    endOfRightsShowbizWorkerData.ConsentStatus = EndOfRightsShowbizWorkerConsentStatus.PROCESSED;
                    break;
                
                default:
                    endOfRightsShowbizWorkerData.ConsentStatus = EndOfRightsShowbizWorkerConsentStatus.UNKNOWN;
                    break;
            }
            
            // An unset anniversary date skips the countdown, so RemainingDays stays 0.
            if (dto.AnniversaryDate != default(DateTime))
            {
                // Both dates go through DateToMidnight before subtracting, so the difference
                // counts calendar days rather than partial ones.
                var remainingTimeSpan = dto.AnniversaryDate.DateToMidnight() - CurrentClock.Now.DateToMidnight();
                // Past dates also pass this check. An anniversary 10 days ahead gives 10, 20 days
                // ahead gives 0, and 3 days ago gives -3.
                if(remainingTimeSpan <= END_OF_RIGHTS_WARNING_PERIOD)
                {
                    endOfRightsShowbizWorkerData.RemainingDays = remainingTimeSpan.Days;
                }
            }
            
            endOfRightsShowbizWorkerData.DateOfConsent = dto.DateOfConsent;
            endOfRightsShowbizWorkerData.AnniversaryDate = dto.AnniversaryDate;

            return endOfRightsShowbizWorkerData;
        }
    }
}

/*
 * Builds the allocation request view model from three DTOs: the request with its decision,
 * eligibility, and end-of-rights consent. The DTO request status and the numeric eligibility code
 * are mapped onto model enums, with unlisted values falling back to NOT_DISPLAY and UNKNOWN. The
 * decision and consent parts are delegated to their own FromDto methods, which return null for
 * missing input. Only the main DTO is required; the eligibility and consent DTOs may be null.
 */
using System;
using prinevio.Sources.Services.Allocation.Dto;
using prinevio.Sources.Services.Allocation.Enum;

namespace prinevio.Sources.Model.AllocationRequest
{
    public class AllocationRequestData
    {
        public AllocationRequestEligibilityStatus EligibilityCodeToAllocationRequest { get; set; }
        public AllocationDecisionData Decision{ get; set; }
        public AllocationRequestStatus Status { get; set; }
        public string ContentComplementary { get; set; }
        public string LibelleStatus { get; set; }
        public DateTime DateCreation { get; set; }
        public EndOfRightsShowbizWorkerData EndOfRightsShowbizWorkerData { get; set; }
        /// <summary>
        /// This is true only for a NOT_ELIGIBLE user whose consent data exists and is still in the
        /// ASKED state. It depends on eligibility being mapped before consent data is attached.
        /// </summary>
        public bool HasEndOfRightConsent => EligibilityCodeToAllocationRequest == AllocationRequestEligibilityStatus.NOT_ELIGIBLE && EndOfRightsShowbizWorkerData != null && 
                                            EndOfRightsShowbizWorkerData.ConsentStatus == EndOfRightsShowbizWorkerConsentStatus.ASKED;

        public static AllocationRequestData FromDto(AllocationDto dto, AllocationRequestEligibilityDto eligibilityDto, AllocationRequestReviewConsentDto consentDto)
        {
            if (dto == null)
            {
                return null;
            }
            
            AllocationRequestStatus allocationRequestStatus;
            
            // A missing AllocationRequest passes null to the converter.
            var allocationRequestStatusDto = AllocationRequestStatusConverter.AllocationStatusCodeToEnum(dto.AllocationRequest?.AllocationRequestStatus);
            // Each listed DTO status maps to the model status of the same name. Anything the
            // converter returns outside these cases becomes NOT_DISPLAY.
            switch(allocationRequestStatusDto)
            {
                case AllocationRequestStatusDto.WAIT:
                    allocationRequestStatus = AllocationRequestStatus.WAIT;
                    break;
                case AllocationRequestStatusDto.PROCESS:
                    allocationRequestStatus = AllocationRequestStatus.PROCESS;
                    break;
                case AllocationRequestStatusDto.WAIT_ATTACHEMENT:
                    allocationRequestStatus = AllocationRequestStatus.WAIT_ATTACHEMENT;
                    break;
                case AllocationRequestStatusDto.RECOVERY_ATTACHEMENT:
                    allocationRequestStatus = AllocationRequestStatus.RECOVERY_ATTACHEMENT;
                    break;
                case AllocationRequestStatusDto.DONE:
                    allocationRequestStatus = AllocationRequestStatus.DONE;
                    break;
                case AllocationRequestStatusDto.DONE_TEMPORARILY:
                    allocationRequestStatus = AllocationRequestStatus.DONE_TEMPORARILY;
                    break;
                case AllocationRequestStatusDto.WITHOUT_RESULT:
                    allocationRequestStatus = AllocationRequestStatus.WITHOUT_RESULT;
                    break;
                case AllocationRequestStatusDto.NOT_APPLICABLE:
                    allocationRequestStatus = AllocationRequestStatus.NOT_APPLICABLE;
                    break;
                default:
                    allocationRequestStatus = AllocationRequestStatus.NOT_DISPLAY;
                    break;
            }
            
            AllocationRequestEligibilityStatus allocationRequestEligibilityStatus;
            // The code is compared against the enum's integer values. A null eligibility DTO, or a
            // code matching none of the three, gives UNKNOWN.
            switch (eligibilityDto?.EligibilityCode)
            {
                case (int)AllocationRequestEligibilityStatus.TO_CREATION:
                    allocationRequestEligibilityStatus = AllocationRequestEligibilityStatus.TO_CREATION;
                    break;
                case (int)AllocationRequestEligibilityStatus.TO_RESTART:
                    allocationRequestEligibilityStatus = AllocationRequestEligibilityStatus.TO_RESTART;
                    break;
                case (int)AllocationRequestEligibilityStatus.NOT_ELIGIBLE:
                    allocationRequestEligibilityStatus = AllocationRequestEligibilityStatus.NOT_ELIGIBLE;
                    break;
                default:
                    allocationRequestEligibilityStatus = AllocationRequestEligibilityStatus.UNKNOWN;
                    break;
            }

            // When AllocationRequest is missing, the text fields are null and DateCreation is
            // default(DateTime). Decision and consent data are null whenever their DTOs are null.
            return new AllocationRequestData
            {
                ContentComplementary = dto.AllocationRequest?.AllocationRequestContentComplementary,
                DateCreation = dto.AllocationRequest?.AllocationRequestDateCreation ?? default(DateTime),
                LibelleStatus = dto.AllocationRequest?.AllocationRequestLibelleStatut,
                Status = allocationRequestStatus, 
                Decision = AllocationDecisionData.FromDto(dto.AllocationDecision),
                EligibilityCodeToAllocationRequest =  allocationRequestEligibilityStatus,
                EndOfRightsShowbizWorkerData = EndOfRightsShowbizWorkerData.FromDto(consentDto)
            };
        }
    }
}

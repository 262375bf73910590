/*
 * Asynchronous allocation calls that read the allocation, its review consent status and its
 * eligibility, and set the consent origin. Each call returns a DTO and none takes an argument.
 */
using prinevio.Sources.Services.Allocation.Dto;
using System.Threading.Tasks;

namespace prinevio.Sources.Services.Allocation
{
    public interface IAllocationService
    {
        Task<AllocationDto> GetAllocation();

        Task<AllocationRequestReviewConsentDto> GetConsentStatus();

        Task<AllocationRequestEligibilityDto> GetEligibility();

        Task<AllocationRequestSetConsentOriginDto> SetConsentOrigin();

    }
}

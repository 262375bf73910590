/*
 * Builds a display-side allocation request record from an AllocationDto. It copies the title and
 * the two content texts and translates the numeric status code into AllocationRequestStatusEnum. A
 * null DTO yields null, so callers must check the result.
 */
using System;
using prinevio.Sources.Services.Allocation.Dto;

namespace prinevio.Sources.Domains.AllocationRequest
{
    public class AllocationRequestData
    {
        public AllocationRequestData()
        {
        }

        public AllocationRequestStatusEnum Status { get; set; }

        public String Title { get; set; }

        public String Content { get; set; }

        public String ContentComplementary { get; set; }

        public static AllocationRequestData FromDto(AllocationDto dto)
        {
            if (dto == null)
            {
                return null;
            }
            var data = new AllocationRequestData
            {
                Title = dto.AllocationRequestTitle,
                Content = dto.AllocationRequestContent,
                ContentComplementary = dto.AllocationRequestContentComplementary
            };
            // Codes 1 through 8 map in order to the eight listed members. Any other code, such as
            // 0 or 9, matches no case, so Status keeps default(AllocationRequestStatusEnum).
            switch (dto.AllocationRequestStatus)
            {
                case 1:
                    data.Status = AllocationRequestStatusEnum.WAIT;
                    break;
                case 2:
                    data.Status = AllocationRequestStatusEnum.PROCESS;
                    break;
                case 3:
                    data.Status = AllocationRequestStatusEnum.WAIT_ATTACHEMENT;
                    break;
                case 4:
                    data.Status = AllocationRequestStatusEnum.RECOVERY_ATTACHEMENT;
                    break;
                case 5:
                    data.Status = AllocationRequestStatusEnum.DONE;
                    break;
                case 6:
                    data.Status = AllocationRequestStatusEnum.DONE_TEMPORARILY;
                    break;
                case 7:
                    data.Status = AllocationRequestStatusEnum.WITHOUT_RESULT;
                    break;
                case 8:
                    data.Status = AllocationRequestStatusEnum.NOT_APPLICABLE;
                    break;
            }

            return data;
        }
    }
}

/*
 * Converts the service's info transfer object into the model the app reads. Status, message and
 * expiry date are copied directly. The nested monthly declaration and the confirmation are each
 * converted by their own FromDto, and each of those returns null when its part is missing. A null
 * transfer object gives null.
 */
using System;
using prinevio.Sources.Services.StatusUpdate.Commons.Dto;
using prinevio.Sources.Services;

namespace prinevio.Sources.Model.StatusUpdate.Data
{
    public class StatusUpdateInfoDsmData
    {
        public int Status { get; set; }

        public string Message { get; set; }

        public StatusUpdateMonthlyCaseDeclarationData MonthlyCaseDeclaration { get; set; }

        public DateTime ExpiryDate { get; set; }

        public StatusUpdateConfirmationData Confirmation { get; set; }

        public static StatusUpdateInfoDsmData FromDto(StatusUpdateInfoDsmDto dto)
        {
            if (dto != null)
            {
                StatusUpdateInfoDsmData data = new StatusUpdateInfoDsmData()
                {
                    Status = dto.Status,
                    Message = dto.Message,
                    ExpiryDate = dto.ExpiryDate,
                    MonthlyCaseDeclaration = StatusUpdateMonthlyCaseDeclarationData.FromDto(dto.MonthlyCaseDeclaration),
                    Confirmation = StatusUpdateConfirmationData.FromDto(dto.Confirmation)
                };
                return data;
            }
            return null;
        }
    }
}

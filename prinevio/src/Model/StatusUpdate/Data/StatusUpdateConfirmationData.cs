/*
 * Builds the confirmation-page model from its transfer object. FromDto copies the date, info and
 * string-list values straight across and rebuilds the two attachment-code lists as
 * StatusUpdateAttachmentData items. Both the info and the save-response converters call this same
 * FromDto, so a change here affects both results. A null transfer object gives a null model.
 */
using prinevio.Sources.Services.StatusUpdate.Commons.Dto;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.StatusUpdate.Data
{
    public class StatusUpdateConfirmationData
    {
        public string DeclarationDate { get; set; }

        public string NextDeclarationDate { get; set; }

        public List<string> Events { get; set; }

        public string InscriptionInfo { get; set; }
        
        public string PaymentInfo { get; set; }

        public List<string> JustificatorySupports1 { get; set; }

        public List<string> JustificatoryAddress1 { get; set; }

        public List<StatusUpdateAttachmentData> JustificatoryCodes1 { get; set; }

        public List<string> JustificatorySupports2 { get; set; }

        public List<string> JustificatoryAddress2 { get; set; }

        public List<StatusUpdateAttachmentData> JustificatoryCodes2 { get; set; }

        public string JustificatoryInfo { get; set; }

        public string JustificatoryComplementaryInfo { get; set; }

		public List<string> JustificatoryComplementaryInfoIS { get; set; }

        public static StatusUpdateConfirmationData FromDto(StatusUpdateConfirmationDto dto)
        {
            if (dto != null)
            {
                // The string lists are assigned, not copied, so the model and the transfer object
                // share the same List instances and a change made through one is seen through the
                // other.
                StatusUpdateConfirmationData data = new StatusUpdateConfirmationData()
                {
                    DeclarationDate = dto.DeclarationDate,
                    NextDeclarationDate = dto.NextDeclarationDate,
                    Events = dto.Events,
                    InscriptionInfo = dto.InscriptionInfo,
                    PaymentInfo = dto.PaymentInfo,
                    JustificatorySupports1 = dto.JustificatorySupports1,
                    JustificatoryAddress1 = dto.JustificatoryAddress1,
                    JustificatorySupports2 = dto.JustificatorySupports2,
                    JustificatoryAddress2 = dto.JustificatoryAddress2,
                    JustificatoryInfo = dto.JustificatoryInfo,
                    JustificatoryComplementaryInfo = dto.JustificatoryComplementaryInfo,
					JustificatoryComplementaryInfoIS = dto.JustificatoryComplementaryInfoIS
                };

                // A null code list stays null on the model rather than becoming empty, so readers
                // of JustificatoryCodes1 and JustificatoryCodes2 must check for null.
                if (dto.JustificatoryCodes1 != null)
                {
                    data.JustificatoryCodes1 = new List<StatusUpdateAttachmentData>();
                    foreach (StatusUpdateAttachmentDto att in dto.JustificatoryCodes1)
                    {
                        // Each transfer item becomes a new attachment object, field by field, and
                        // the list keeps the transfer order.
                        data.JustificatoryCodes1.Add(new StatusUpdateAttachmentData(att.Code, att.Situation, att.Context));
                    }
                }

                // This conversion is independent of the first list, so either list may be null
                // while the other is filled.
                if (dto.JustificatoryCodes2 != null)
                {
                    data.JustificatoryCodes2 = new List<StatusUpdateAttachmentData>();
                    foreach (StatusUpdateAttachmentDto att in dto.JustificatoryCodes2)
                    {
                        data.JustificatoryCodes2.Add(new StatusUpdateAttachmentData(att.Code, att.Situation, att.Context));
                    }
                }

                return data;
            }
            // A null transfer object yields null rather than an empty model.
            return null;
        }
    }
}

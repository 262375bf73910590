/*
 * Turns an attachment DTO into a DacAttachmentData. Code, Situation, Context and DisplayText are
 * copied unchanged. The textual Type code is translated through a fixed lookup table into a
 * DacAttachmentType. A code missing from the table and a null code both end up as Unknown, so the
 * result never carries a raw type string.
 */
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Services.EnrichedActualization.Dto;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers
{
    public class AttachmentAssembler
        : AbstractConverter<DacAttachementDto, DacAttachmentData>, IAttachmentAssembler
    {
        /// <summary>
        /// Table from wire code to enum. An incoming Type must match one of these exact strings, so
        /// a code spelled any other way reads as Unknown.
        /// </summary>
        private readonly Mapper<string, DacAttachmentType> _attachmentTypeMapper =
            new Mapper<string, DacAttachmentType>
            {
                { "BULLETIN_DE_SALAIRE", DacAttachmentType.SalarySlip },
                { "ATTESTATION_STAGE", DacAttachmentType.InternshipAttestation },
                { "NOTIFICATION_PENSION_RETRAITE", DacAttachmentType.RetirementPensionNotification },
                { "ATTESTATION_FIN_STAGE", DacAttachmentType.EndOfInternshipAttestation },
                { "NOTIFICATION_PENSION_INVALIDITE", DacAttachmentType.DisabilityPensionNotification }
            };

        public override DacAttachmentData To(DacAttachementDto source)
        {
            // A null DTO yields null, not an object whose type is Unknown.
            if (source == null)
            {
                return null;
            }

            return new DacAttachmentData(
                BuildType(source.Type),
                source.Code,
                source.Situation,
                source.Context,
                source.DisplayText);
        }

        private DacAttachmentType BuildType(string type)
        {
            // Null is answered here without reaching the mapper. For example, a null Type gives
            // Unknown, 'ATTESTATION_STAGE' gives InternshipAttestation and 'FOO' gives Unknown.
            if (type == null)
            {
                return DacAttachmentType.Unknown;
            }

            return _attachmentTypeMapper.ToOrDefault(type, DacAttachmentType.Unknown);
        }
    }
}

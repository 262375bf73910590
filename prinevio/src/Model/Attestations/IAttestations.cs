/*
 * Lists the available attestations, which depend on whether the user is from Mayotte, then fetches
 * a chosen one as a PDF or asks for it to be sent by post.
 */
using System.Collections.Immutable;
using System.Threading.Tasks;
using prinevio.Sources.Services.Attestations.Dto;

namespace prinevio.Sources.Model.Attestations
{
    public interface IAttestations
    {
        ImmutableList<AttestationData> GetAttestationsList(bool isFromMayotte);
        Task<AttestationPdfResponseDto> GetAttestationPdf(AttestationData attestation);
        Task<AttestationByPostResponseDto> SendAttestationByPost(AttestationData attestation);
    }
}

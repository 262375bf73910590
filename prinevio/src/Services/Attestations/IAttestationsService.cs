/*
 * Requests an attestation either as a PDF or as a posted letter, both from the same
 * AttestationData, and each request returns its own response transfer object.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.Attestations;
using prinevio.Sources.Services.Attestations.Dto;

namespace prinevio.Sources.Services.Attestations
{
    public interface IAttestationsService
    {
        Task<AttestationPdfResponseDto> GetAttestationPdf(AttestationData attestation);

        Task<AttestationByPostResponseDto> SendAttestationByPost(AttestationData attestation);
    }
}

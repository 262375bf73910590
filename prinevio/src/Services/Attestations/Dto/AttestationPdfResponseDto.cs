/*
 * Wraps the downloaded attestation PDF bytes. On failure the service returns null instead of this
 * object.
 */
namespace prinevio.Sources.Services.Attestations.Dto
{
    public class AttestationPdfResponseDto
    {
        public byte[] PDF { get; set; }
    }
}

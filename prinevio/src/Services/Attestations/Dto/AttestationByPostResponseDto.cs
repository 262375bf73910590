/*
 * Set with IsSuccess true on success. Failure is returned as null, never as false.
 */
namespace prinevio.Sources.Services.Attestations.Dto
{
    public class AttestationByPostResponseDto
    {
        public bool IsSuccess { get; set; }
    }
}

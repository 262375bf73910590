/*
 * Holds an upload's file content as raw bytes and has no JSON mapping.
 */
namespace prinevio.Sources.Services.Upload.Dto
{
    public class UploadDto
    {
        public byte[] PDF { get; set; }
    }
}

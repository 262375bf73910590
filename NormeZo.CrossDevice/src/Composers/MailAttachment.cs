using System.IO;
using System.Text;

namespace NormeZo.CrossDevice.Composers
{
    /// <summary>
    /// A file joined to a PreparedMail; a text content is kept as its UTF-8 bytes.
    /// </summary>
    public class MailAttachment
    {
        public MailAttachment(string content, string fileName, string mimeType)
        {
            Stream = new MemoryStream(Encoding.UTF8.GetBytes(content ?? string.Empty));
            FileName = fileName;
            MimeType = mimeType;
        }

        public Stream Stream { get; }

        public string FileName { get; }

        public string MimeType { get; }
    }
}

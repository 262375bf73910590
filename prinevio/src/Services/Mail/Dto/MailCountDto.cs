/*
 * Holds the unread-mail count read from the JSON field "total", with value equality on that count,
 * so two responses with the same count compare equal.
 */
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Mail.Dto
{
    public class MailCountDto
    {
        [JsonProperty("total")]
        public int NotRead { get; set; }

        public override bool Equals(object obj)
        {
            var dto = obj as MailCountDto;
            return dto != null &&
                   NotRead == dto.NotRead;
        }

        public override int GetHashCode()
        {
            return NotRead.GetHashCode();
        }
    }
}

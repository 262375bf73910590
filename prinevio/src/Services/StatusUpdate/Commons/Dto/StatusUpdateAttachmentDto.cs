/*
 * Identifies one attachment by its Code, Situation and Context. Equals and GetHashCode both use
 * exactly these three values, so attachments with equal triples match in lists and hash sets.
 */
using System;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Services.StatusUpdate.Commons.Dto
{
    public class StatusUpdateAttachmentDto
    {
        public string Code { get; set; }
        public string Situation { get; set; }
        public string Context { get; set; }

        public StatusUpdateAttachmentDto()
        {
        }

        public override bool Equals(object obj)
        {
            var attachment = obj as StatusUpdateAttachmentDto;
            if (attachment == null)
            {
                return false;
            }

            // Calls Equals on this instance's strings, so a null field here throws
            // NullReferenceException, while a null only on the other object gives false.
            return Code.Equals(attachment.Code)
                    && Situation.Equals(attachment.Situation)
                    && Context.Equals(attachment.Context);
        }

        public override int GetHashCode() => this.GetGoodHashCode(new object[] { Code, Situation, Context });
    }
}

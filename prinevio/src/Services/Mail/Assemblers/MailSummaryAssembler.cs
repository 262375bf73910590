/*
 * Turns a mail-list response into model summaries, copying each field one to one and keeping the
 * server's order.
 */
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.Mail;
using prinevio.Sources.Services.Mail.Dto;

namespace prinevio.Sources.Services.Mail.Assemblers
{
    public class MailSummaryAssembler : IMailSummaryAssembler
    {
        public IList<MailSummary> To(MailSummaryListDto dto)
        {
            // A null response or a null Mails list gives null, not an empty list, so callers must
            // check for it; an empty Mails list gives an empty list.
            if (dto?.Mails == null)
            {
                return null;
            }

            return dto.Mails.Select(ToMailSummary).ToList();
        }

        /// <summary>
        /// Page links are not copied here; DefaultMailService works out hasMore from the response
        /// DTO itself.
        /// </summary>
        private MailSummary ToMailSummary(MailSummaryDto mailDto)
        {
            return new MailSummary
            {
                ArchiveDate = mailDto.ArchiveDate,
                DiffusionChannelCode = mailDto.DiffusionChannelCode,
                DiffusionChannelLabel = mailDto.DiffusionChannelLabel,
                DiffusionDate = mailDto.DiffusionDate,
                SentDate = mailDto.SentDate,
                IdDocument = mailDto.IdDocument,
                ModelCode = mailDto.ModelCode,
                ModelLabel = mailDto.ModelLabel,
                ReadDate = mailDto.ReadDate,
                Size = mailDto.Size
            };
        }
    }
}

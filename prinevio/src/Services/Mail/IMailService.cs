/*
 * Declares the mailbox calls: paged mail summaries, templates, a mail's PDF bytes and the unread
 * count.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Model.Mail;
using prinevio.Sources.Model.Mail.Data;
using prinevio.Sources.Model.Mail.Filter;
using prinevio.Sources.Services.Mail.Dto;

namespace prinevio.Sources.Services.Mail
{
    public interface IMailService
    {
        /// <summary>
        /// Returns the requested page of summaries matching the filter as Item1, paired with a bool
        /// as Item2.
        /// </summary>
        Task<Tuple<IList<MailSummary>, bool>> GetMailsPaginated(MailsFilterData filter, int pageIndex);

        Task<IList<MailTemplate>> GetMailTemplates();

        Task<byte[]> GetPdfContent(string mailId);

        /// <summary>
        /// The flag passed here selects whether the unread count is fetched with user interaction.
        /// </summary>
        Task<MailCountDto> UnreadMailCount(bool withUserInteraction);
    }

}

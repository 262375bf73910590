/*
 * Mailbox calls, each authenticated with the user's full credentials. They return a filtered mail
 * list read from a given index, the template list, a single mail by document id, and the unread
 * count, which takes a user-interaction flag.
 */
using SeldeTo.Core.Model;
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Mail.Dto;
using prinevio.Sources.Model.User;
using prinevio.Sources.Model.Mail.Filter;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace prinevio.Sources.Services.Mail
{
    public interface IMailBoxService
    {
        Task<MailSummaryListDto> MailsList(
            PeFullCredentials auth,
            MailsFilterData filter,
            int indexMailList
        );

        Task<IList<MailTemplateDto>> TemplatesList(PeFullCredentials auth);

        Task<MailDto> GetMail(
            PeFullCredentials auth,
            string idDocument
        );

        Task<MailCountDto> UnreadMailCount(
            PeFullCredentials auth,
            bool withUserInteraction
        );
    }
}

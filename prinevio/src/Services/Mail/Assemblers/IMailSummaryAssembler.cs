/*
 * Converts a mail summary list transfer object into a list of MailSummary models.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.Mail;
using prinevio.Sources.Services.Mail.Dto;

namespace prinevio.Sources.Services.Mail.Assemblers
{
    public interface IMailSummaryAssembler
    {
        IList<MailSummary> To(MailSummaryListDto dto);
    }
}

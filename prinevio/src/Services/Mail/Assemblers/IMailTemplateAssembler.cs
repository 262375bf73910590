/*
 * Converts an array of mail template transfer objects into a list of MailTemplate models.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.Mail.Data;
using prinevio.Sources.Services.Mail.Dto;

namespace prinevio.Sources.Services.Mail.Assemblers
{
    public interface IMailTemplateAssembler
    {
        IList<MailTemplate> To(MailTemplateDto[] templateDtos);
    }
}

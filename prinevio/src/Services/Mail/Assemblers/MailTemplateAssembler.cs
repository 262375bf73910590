/*
 * Builds MailTemplate models from the code and label of each DTO and returns them sorted by label.
 */
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.Mail.Data;
using prinevio.Sources.Services.Mail.Dto;

namespace prinevio.Sources.Services.Mail.Assemblers
{
    public class MailTemplateAssembler : IMailTemplateAssembler
    {
        public IList<MailTemplate> To(MailTemplateDto[] dtoArray)
        {
            // A null array gives null, and an empty array gives an empty list.
            if (dtoArray == null)
            {
                return null;
            }

            return dtoArray
                .Select(ToMailTemplate)
                .OrderBy(template => template.Label)
                .ToList();
        }

        MailTemplate ToMailTemplate(MailTemplateDto dto)
        {
            return new MailTemplate(dto.Code, dto.Label);
        }
    }
}

/*
 * Converts a text-and-period attribute between the model and the DTO. The text, preloaded id and
 * contested flag always cross over, while the period is optional in both directions. A period is
 * only produced when a begin date is present, and an end equal to the begin is stored as an empty
 * end in the model.
 */
using NormeZo.Utils.Converters;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Utils;
using System;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch.Attributes
{
    public class TextAndPeriodAttributeAssembler : AbstractTwoWayConverter<JobSearchAttributeDto, IAnswerDetailAttribute>, IJobSearchAttributeAssembler
    {
        public override JobSearchAttributeDto From(IAnswerDetailAttribute source)
        {
            if (!(source is ITextPeriodAnswerDetailAttribute attribute))
            {
                return null;
            }

            var type = AssemblerUtils.FromMyJobSearchAttributeType(attribute.Type);
            var dto = new JobSearchAttributeDto
            {
                Type = type,
                Text = attribute.Text,
                PreloadedId = source.PreloadedId,
                IsContested = source.IsContested,
            };

            // Without a begin date the DTO's Period stays unset, even if an end date exists.
            if (attribute.DateBegin.HasValue)
            {
                dto.Period = new JobSearchAttributePeriodDto
                {
                    DateBegin = attribute.DateBegin.Value,
                    DateEnd = attribute.DateEnd ?? attribute.DateBegin.Value,
                };
            }

            return dto;
        }

        public override IAnswerDetailAttribute To(JobSearchAttributeDto source)
        {
            var preloaded = new PreloadedInformation(
                !string.IsNullOrEmpty(source.PreloadedId),
                source.IsContested,
                source.PreloadedId);

            var textPeriod = new TextPeriodAnswerDetailAttribute(preloaded)
            {
                Text = source.Text
            };

            // Unlike the plain period converter, a missing or default begin does not give null;
            // the attribute is still returned, with its text and no dates.
            if (source.Period != null && source.Period.DateBegin != default(DateTime))
            {
                textPeriod.DateBegin = source.Period.DateBegin;
                textPeriod.DateEnd = source.Period.DateEnd != source.Period.DateBegin ? source.Period.DateEnd : null;
            }

            return textPeriod;
        }
    }
}

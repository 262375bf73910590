/*
 * Converts a period attribute between the model and the DTO. The model may leave the end date
 * empty while the DTO always holds one, so From fills a missing end with the begin date and To
 * drops an end that equals the begin, which keeps single-day periods round-trippable.
 */
using System;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using NormeZo.Utils.Converters;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Utils;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch.Attributes
{
    public class PeriodAttributeAssembler : AbstractTwoWayConverter<JobSearchAttributeDto, IAnswerDetailAttribute>, IJobSearchAttributeAssembler
    {
        public override JobSearchAttributeDto From(IAnswerDetailAttribute source)
        {
            if (!(source is IPeriodAnswerDetailAttribute attribute))
            {
                return null;
            }

            var type = AssemblerUtils.FromMyJobSearchAttributeType(source.Type);
            return new JobSearchAttributeDto
            {
                Type = type,
                Period = new JobSearchAttributePeriodDto
                {
                    DateBegin = attribute.DateBegin,
                    DateEnd = attribute.DateEnd ?? attribute.DateBegin,
                },
                PreloadedId = source.PreloadedId,
                IsContested = source.IsContested,
            };
        }

        public override IAnswerDetailAttribute To(JobSearchAttributeDto source)
        {
            // A missing period or a begin left at default(DateTime), which is DateTime.MinValue,
            // means no value was given, so no attribute is built and the caller receives null.
            if (source.Period == null || source.Period.DateBegin == default(DateTime))
            {
                return null;
            }

            var preloaded = new PreloadedInformation(
                !string.IsNullOrEmpty(source.PreloadedId),
                source.IsContested,
                source.PreloadedId);

            var dateBegin = source.Period.DateBegin;
            // Example: begin B with end B gives an end of null, while begin B with a later end E
            // keeps E.
            var dateEnd = source.Period.DateEnd != source.Period.DateBegin ? source.Period.DateEnd : null;
            return new PeriodAnswerDetailAttribute
                (
                    dateBegin,
                    dateEnd,
                    preloaded
                );
        }
    }
}

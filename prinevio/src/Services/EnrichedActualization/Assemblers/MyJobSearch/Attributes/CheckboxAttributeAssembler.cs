/*
 * Converts checkbox answer attributes between the domain model and the job-search DTO in both
 * directions. From casts the generic attribute to the checkbox interface, then copies the code,
 * checked state, type, preloaded id and contested flag. To rebuilds a checkbox attribute from the
 * DTO's choice and preloaded fields.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Utils;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch.Attributes
{
    public class CheckboxAttributeAssembler :
        AbstractTwoWayConverter<JobSearchAttributeDto, IAnswerDetailAttribute>,
        IJobSearchAttributeAssembler
    {
        public override JobSearchAttributeDto From(IAnswerDetailAttribute source)
        {
            var sourceAnswer = source as ICheckboxAnswerDetailAttribute;
            // Any attribute that is not a checkbox yields null instead of an exception, so callers
            // get null for a mismatched kind.
            if (sourceAnswer == null)
            {
                return null;
            }

            return new JobSearchAttributeDto()
            {
                Type = AssemblerUtils.FromMyJobSearchAttributeType(sourceAnswer.Type),
                Choice = new JobSearchAttributeCheckBoxChoiceDto()
                {
                    Code = sourceAnswer.Code,
                    Value = sourceAnswer.IsChecked,
                },
                PreloadedId = source.PreloadedId,
                IsContested = source.IsContested,
            };
        }

        public override IAnswerDetailAttribute To(JobSearchAttributeDto source)
        {
            // Requires source and source.Choice to be non-null. The preloaded flag is derived from
            // the id: a null or empty PreloadedId gives a not-preloaded attribute, and any other
            // id marks it as preloaded.
            return new CheckboxAnswerDetailAttribute(source.Choice.Code, source.Choice.Value,
                new Model.EnrichedActualization.Preloaded.PreloadedInformation(
                    !string.IsNullOrEmpty(source.PreloadedId),
                    source.IsContested,
                    source.PreloadedId));
        }
    }
}

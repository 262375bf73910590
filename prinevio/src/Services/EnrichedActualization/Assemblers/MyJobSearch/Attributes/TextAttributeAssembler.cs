/*
 * Converts a plain text attribute between the model and the DTO, copying the text, preloaded id
 * and contested flag both ways.
 */
using NormeZo.Utils.Converters;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Utils;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch.Attributes
{
    public class TextAttributeAssembler : AbstractTwoWayConverter<JobSearchAttributeDto, IAnswerDetailAttribute>, IJobSearchAttributeAssembler
    {
        public override JobSearchAttributeDto From(IAnswerDetailAttribute source)
        {
            // Returns null when the attribute is not a text attribute, and the dispatcher passes
            // that null straight back to its caller.
            if (!(source is ITextAnswerDetailAttribute attribute))
            {
                return null;
            }

            var type = AssemblerUtils.FromMyJobSearchAttributeType(attribute.Type);
            return new JobSearchAttributeDto
            {
                Type = type,
                Text = attribute.Text,
                PreloadedId = source.PreloadedId,
                IsContested = source.IsContested,
            };
        }

        public override IAnswerDetailAttribute To(JobSearchAttributeDto source)
        {
            // The preloaded flag is derived from the id: a non-empty PreloadedId gives true, while
            // null or empty gives false.
            var preloaded = new PreloadedInformation(
                !string.IsNullOrEmpty(source.PreloadedId),
                source.IsContested,
                source.PreloadedId);

            return new TextAnswerDetailAttribute(source.Text, preloaded);
        }
    }
}

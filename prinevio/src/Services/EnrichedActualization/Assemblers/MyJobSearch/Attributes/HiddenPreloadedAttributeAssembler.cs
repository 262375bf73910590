/*
 * Converts a hidden preloaded attribute, which holds no user value, between the model and the DTO;
 * only the type, preloaded id and contested flag cross over.
 */
using NormeZo.Utils.Converters;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Utils;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch.Attributes
{
	public class HiddenPreloadedAttributeAssembler : AbstractTwoWayConverter<JobSearchAttributeDto, IAnswerDetailAttribute>, IJobSearchAttributeAssembler
	{
		public override JobSearchAttributeDto From(IAnswerDetailAttribute source)
		{
            // Returns null for any attribute that is not of the hidden preloaded kind.
            if (!(source is IHiddenPreloadedAnswerDetailAttribute attribute))
            {
                return null;
            }

			var type = AssemblerUtils.FromMyJobSearchAttributeType(attribute.Type);
			return new JobSearchAttributeDto 
			{
				Type = type,
				PreloadedId = source.PreloadedId,
                IsContested = source.IsContested
            };
		}

        public override IAnswerDetailAttribute To(JobSearchAttributeDto source)
		{
            // The first flag is derived, not stored: it is true only when PreloadedId is neither
            // null nor empty, so a DTO without an id rebuilds as not preloaded.
            var preloaded = new PreloadedInformation(
                !string.IsNullOrEmpty(source.PreloadedId),
                source.IsContested,
                source.PreloadedId);

			return new HiddenPreloadedAnswerDetailAttribute(preloaded);
		}
	}
}

/*
 * Converts a preloaded number attribute between the model and the DTO, carrying only its type,
 * preloaded id and contested flag.
 */
using NormeZo.Utils.Converters;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Utils;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch.Attributes
{
	public class PreloadedNumberAttributeAssembler : AbstractTwoWayConverter<JobSearchAttributeDto, IAnswerDetailAttribute>, IJobSearchAttributeAssembler
	{
		public override JobSearchAttributeDto From(IAnswerDetailAttribute source)
		{
            // Any attribute of another kind gives null.
            if (!(source is IPreloadedNumberAnswerDetailAttribute attribute))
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
            // Preloaded is set only when PreloadedId is non-empty, so an id of null or "" rebuilds
            // the attribute as not preloaded while still passing on IsContested.
            var preloaded = new PreloadedInformation(
                !string.IsNullOrEmpty(source.PreloadedId),
                source.IsContested,
                source.PreloadedId);

			return new PreloadedNumberAnswerDetailAttribute(preloaded);
		}
	}
}

/*
 * Converts a double-text answer attribute to a job-search attribute DTO and back, copying both
 * texts, the preloaded id and the contested flag in each direction. It is one of the per-type
 * converters picked from the type-keyed table in JobSearchAttributeAssembler.
 */
using NormeZo.Utils.Converters;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Utils;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch.Attributes
{
	public class DoubleTextAttributeAssembler : AbstractTwoWayConverter<JobSearchAttributeDto, IAnswerDetailAttribute>, IJobSearchAttributeAssembler
	{
		public override JobSearchAttributeDto From(IAnswerDetailAttribute source)
		{
            // Any other attribute kind gives null rather than an exception, so a type key that
            // disagrees with the object's actual class also ends in null.
            if (!(source is IDoubleTextAnswerDetailAttribute attribute))
            {
                return null;
            }

			var type = AssemblerUtils.FromMyJobSearchAttributeType(attribute.Type);
			return new JobSearchAttributeDto 
			{
				Type = type,
				Text1 = attribute.Text1,
				Text2 = attribute.Text2,
				PreloadedId = source.PreloadedId,
                IsContested = source.IsContested
            };
		}

        public override IAnswerDetailAttribute To(JobSearchAttributeDto source)
		{
            // Preloaded is true exactly when PreloadedId has text: "x" gives true, while null or
            // "" gives false.
            var preloaded = new PreloadedInformation(
                !string.IsNullOrEmpty(source.PreloadedId),
                source.IsContested,
                source.PreloadedId);

			return new DoubleTextAnswerDetailAttribute
                (
                    source.Text1,
                    source.Text2,
                    preloaded
                );
		}
	}
}

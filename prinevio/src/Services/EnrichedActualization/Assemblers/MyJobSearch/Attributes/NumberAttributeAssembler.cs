/*
 * Converts a number attribute between the model and the DTO; only the type and the number cross
 * over, with no preloaded id or contested flag.
 */
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch.Attribute;
using NormeZo.Utils.Converters;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Utils;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch.Attributes
{
    public class NumberAttributeAssembler : AbstractTwoWayConverter<JobSearchAttributeDto, IAnswerDetailAttribute>, IJobSearchAttributeAssembler
    {
        public override JobSearchAttributeDto From(IAnswerDetailAttribute source)
        {
            // Attributes of any other kind give null.
            if (!(source is INumberAnswerDetailAttribute attribute))
            {
                return null;
            }

            var type = AssemblerUtils.FromMyJobSearchAttributeType(source.Type);
            var number = attribute.GetNumber();

            return new JobSearchAttributeDto
            {
                Type = type,
                Number = number,
            };
        }

        public override IAnswerDetailAttribute To(JobSearchAttributeDto source)
        {
            // A zero or negative number is stored as an empty string, so 3 becomes "3" while 0 and
            // -2 both become empty.
            string number = source.Number <= 0 ? string.Empty : source.Number.ToString();
            return new NumberAnswerDetailAttribute(number);
        }
    }
}

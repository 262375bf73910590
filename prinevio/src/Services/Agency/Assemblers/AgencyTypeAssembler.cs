/*
 * Maps agency type codes from the service to AgencyType. AgencyType.Unknown is passed as the
 * fallback for codes the mapper does not match.
 */
using prinevio.Sources.Model.Agency.Enum;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.Agency.Assemblers
{
    public class AgencyTypeAssembler : IAgencyTypeAssembler
    {
        private readonly TwoWayMapper<AgencyType, string> _agencyTypeMapper;

        public AgencyType FromDto(string source)
        {
            return _agencyTypeMapper.FromOrDefault(source, AgencyType.Unknown);
        }

        public AgencyTypeAssembler()
        {
            // "APE" and "RPE" are both listed against Conventional, and the empty code is listed
            // against Unknown.
            _agencyTypeMapper = new TwoWayMapper<AgencyType, string>
            {
                { AgencyType.Unknown, "" },
                { AgencyType.Conventional, "APE" },
                { AgencyType.Conventional, "RPE" },
                { AgencyType.Specialized, "APES" }
            };
        }
    }
}

/*
 * Maps an agency type string from a DTO to the AgencyType enum.
 */
using prinevio.Sources.Model.Agency.Enum;

namespace prinevio.Sources.Services.Agency.Assemblers
{
    public interface IAgencyTypeAssembler
    {
        AgencyType FromDto(string source);
    }
}

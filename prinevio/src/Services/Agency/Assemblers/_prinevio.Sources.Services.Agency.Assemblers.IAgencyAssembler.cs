/*
 * Maps agency DTOs to AgencyData, either one at a time or as a whole sequence through an overload.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Services.Agency.Dto;

namespace prinevio.Sources.Services.Agency.Assemblers
{
    public interface IAgencyAssembler
    {
        IEnumerable<AgencyData> FromDto(IEnumerable<AgencyDto> agenciesDto);
        AgencyData FromDto(AgencyDto agencyDto);
    }
}

/*
 * Turns agency DTOs into database models. It produces agency types and agencies, and from the
 * agency-city DTOs it produces four lists returned through out parameters: cities, postcodes,
 * agency-city links and postcode-city links.
 */
using System.Collections.Generic;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl;

using prinevio.Sources.Services.Database.Synchronizer.Dto;
using prinevio.Sources.Services.Database.Models;

namespace prinevio.Sources.Services.Database.Synchronizer.Converter
{
    using Agency = prinevio.Sources.Services.Database.Models.Agency;
    public interface IAgenciesConverter
    {
        /// <summary>
        /// Takes agency DTOs rather than type DTOs, and derives the type list from them.
        /// </summary>
        List<AgencyType> ConvertAgencyDtoListToAgencyTypeList(List<AgencyDto> AgenciesListDto);

        List<Agency> ConvertAgencyDtoListToAgencyList(List<AgencyDto> agenciesDto);

        void ConvertAgencyCitiesDtoListToTypeList(
            List<AgencyCitiesDto> agenciesCities,
            out List<City> cities,
            out List<Postcode> postcodes,
            out List<AgencyCity> agencyCityRel,
            out List<PostcodeCityRelation> postcodeCityRel
        );
    }
}

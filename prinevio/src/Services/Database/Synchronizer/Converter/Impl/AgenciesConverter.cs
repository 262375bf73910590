/*
 * Turns deserialized agency DTOs into the flat database models used for synchronization.
 * ConvertAgencyDtoListToAgencyList copies each AgencyDto into one Agency. Each Agency gets the
 * address, the location, the types and up to four opening and four appointment slots per weekday.
 * ConvertAgencyDtoListToAgencyTypeList flattens the same DTOs into a standalone AgencyType list.
 * ConvertAgencyCitiesDtoListToTypeList turns coverage DTOs into postcode, city, postcode-city and
 * agency-city rows, assigning its own sequential ids and deduplicating through local dictionaries.
 * The class keeps no state, so the three methods can be called in any order and each call starts
 * from scratch.
 */
using System;
using System.Collections.Generic;
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Synchronizer.Dto;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl;

namespace prinevio.Sources.Services.Database.Synchronizer.Converter.Impl
{
    using Agency = prinevio.Sources.Services.Database.Models.Agency;
    /// <summary>
    /// Has no fields and an empty constructor, so every result comes from the arguments alone. Each
    /// call returns newly created lists, so nothing carries over from one call to the next.
    /// </summary>
    public class AgenciesConverter : IAgenciesConverter
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public AgenciesConverter()
        {
        }

        /// <summary>
        /// Converti une liste de AgencyDto en une liste de Agency
        /// </summary>
        /// <returns>Liste des Agency</returns>
        /// <param name="agenciesDto">Liste de AgencyDto à convertir</param>
        public List<Agency> ConvertAgencyDtoListToAgencyList(List<AgencyDto> agenciesDto)
        {
            // Holds one Agency per input DTO, in input order. A null agenciesDto makes the foreach
            // throw NullReferenceException, and an empty list returns an empty result.
            List<Agency> agencies = new List<Agency>();
            Agency agency = null;
            foreach (AgencyDto agencyDto in agenciesDto)
            {
                // A new instance is needed on each pass: reusing the one declared above the loop
                // would make every list entry the same object, holding the last DTO's values.
                agency = new Agency();

                // Convert simple attributes
                agency.Id = agencyDto.Id;
                // Name has already passed through the converter declared on AgencyDto.Name and is
                // copied unchanged.
                agency.Name = agencyDto.Name;

                // Convert address Dto
                if (agencyDto.Address != null)
                {
                    // The five address fields are set together or not at all. With a null Address,
                    // they keep whatever value a new Agency starts with.
                    agency.AddressComplementary = agencyDto.Address.AddressComplementary;
                    agency.Numero = agencyDto.Address.Numero;
                    agency.Street = agencyDto.Address.Street;
                    agency.PostCode = agencyDto.Address.PostCode;
                    agency.City = agencyDto.Address.City;
                }

                // Convert Hour Dto
                if (agencyDto.Hours != null)
                {
                    // Each day's list fills numbered slots in order: element 0 goes to slot 1,
                    // element 1 to slot 2, and so on. The checks are independent, so a list of two
                    // ranges sets slots 1 and 2 and leaves 3 and 4 untouched. An empty list sets
                    // nothing.
                    if (agencyDto.Hours.Monday != null)
                    {
                        if (agencyDto.Hours.Monday.Count >= 1)
                        {
                            agency.OpenHourMonday1 = agencyDto.Hours.Monday[0];
                        }
                        if (agencyDto.Hours.Monday.Count >= 2)
                        {
                            agency.OpenHourMonday2 = agencyDto.Hours.Monday[1];
                        }
                        if (agencyDto.Hours.Monday.Count >= 3)
                        {
                            agency.OpenHourMonday3 = agencyDto.Hours.Monday[2];
                        }
                        // Only four slots exist per day, so a fifth or later entry is ignored.
                        if (agencyDto.Hours.Monday.Count >= 4)
                        {
                            agency.OpenHourMonday4 = agencyDto.Hours.Monday[3];
                        }
                    }
                    // Tuesday to Friday repeat the Monday pattern. A null day is skipped without
                    // affecting the other days.
                    if (agencyDto.Hours.Tuesday != null)
                    {
                        if (agencyDto.Hours.Tuesday.Count >= 1)
                        {
                            agency.OpenHourTuesday1 = agencyDto.Hours.Tuesday[0];
                        }
                        if (agencyDto.Hours.Tuesday.Count >= 2)
                        {
                            agency.OpenHourTuesday2 = agencyDto.Hours.Tuesday[1];
                        }
                        if (agencyDto.Hours.Tuesday.Count >= 3)
                        {
                            agency.OpenHourTuesday3 = agencyDto.Hours.Tuesday[2];
                        }
                        if (agencyDto.Hours.Tuesday.Count >= 4)
                        {
                            agency.OpenHourTuesday4 = agencyDto.Hours.Tuesday[3];
                        }
                    }
                    if (agencyDto.Hours.Wednesday != null)
                    {
                        if (agencyDto.Hours.Wednesday.Count >= 1)
                        {
                            agency.OpenHourWednesday1 = agencyDto.Hours.Wednesday[0];
                        }
                        if (agencyDto.Hours.Wednesday.Count >= 2)
                        {
                            agency.OpenHourWednesday2 = agencyDto.Hours.Wednesday[1];
                        }
                        if (agencyDto.Hours.Wednesday.Count >= 3)
                        {
                            agency.OpenHourWednesday3 = agencyDto.Hours.Wednesday[2];
                        }
                        if (agencyDto.Hours.Wednesday.Count >= 4)
                        {
                            agency.OpenHourWednesday4 = agencyDto.Hours.Wednesday[3];
                        }
                    }
                    if (agencyDto.Hours.Thursday != null)
                    {
                        if (agencyDto.Hours.Thursday.Count >= 1)
                        {
                            agency.OpenHourThursday1 = agencyDto.Hours.Thursday[0];
                        }
                        if (agencyDto.Hours.Thursday.Count >= 2)
                        {
                            agency.OpenHourThursday2 = agencyDto.Hours.Thursday[1];
                        }
                        if (agencyDto.Hours.Thursday.Count >= 3)
                        {
                            agency.OpenHourThursday3 = agencyDto.Hours.Thursday[2];
                        }
                        if (agencyDto.Hours.Thursday.Count >= 4)
                        {
                            agency.OpenHourThursday4 = agencyDto.Hours.Thursday[3];
                        }
                    }
                    // AgencyHourDto has no weekend days, so Friday is the last day that can be
                    // mapped.
                    if (agencyDto.Hours.Friday != null)
                    {
                        if (agencyDto.Hours.Friday.Count >= 1)
                        {
                            agency.OpenHourFriday1 = agencyDto.Hours.Friday[0];
                        }
                        if (agencyDto.Hours.Friday.Count >= 2)
                        {
                            agency.OpenHourFriday2 = agencyDto.Hours.Friday[1];
                        }
                        if (agencyDto.Hours.Friday.Count >= 3)
                        {
                            agency.OpenHourFriday3 = agencyDto.Hours.Friday[2];
                        }
                        if (agencyDto.Hours.Friday.Count >= 4)
                        {
                            agency.OpenHourFriday4 = agencyDto.Hours.Friday[3];
                        }
                    }
                }

                // Convert Meeting hours
                if (agencyDto.MeetingHours != null)
                {
                    // Appointment hours follow the same four-slot rule, writing into the
                    // OpenMeetingHour fields. Hours and MeetingHours are checked separately, so
                    // either may be null while the other is still copied.
                    if (agencyDto.MeetingHours.Monday != null)
                    {
                        if (agencyDto.MeetingHours.Monday.Count >= 1)
                        {
                            agency.OpenMeetingHourMonday1 = agencyDto.MeetingHours.Monday[0];
                        }
                        if (agencyDto.MeetingHours.Monday.Count >= 2)
                        {
                            agency.OpenMeetingHourMonday2 = agencyDto.MeetingHours.Monday[1];
                        }
                        if (agencyDto.MeetingHours.Monday.Count >= 3)
                        {
                            agency.OpenMeetingHourMonday3 = agencyDto.MeetingHours.Monday[2];
                        }
                        if (agencyDto.MeetingHours.Monday.Count >= 4)
                        {
                            agency.OpenMeetingHourMonday4 = agencyDto.MeetingHours.Monday[3];
                        }
                    }
                    if (agencyDto.MeetingHours.Tuesday != null)
                    {
                        if (agencyDto.MeetingHours.Tuesday.Count >= 1)
                        {
                            agency.OpenMeetingHourTuesday1 = agencyDto.MeetingHours.Tuesday[0];
                        }
                        if (agencyDto.MeetingHours.Tuesday.Count >= 2)
                        {
                            agency.OpenMeetingHourTuesday2 = agencyDto.MeetingHours.Tuesday[1];
                        }
                        if (agencyDto.MeetingHours.Tuesday.Count >= 3)
                        {
                            agency.OpenMeetingHourTuesday3 = agencyDto.MeetingHours.Tuesday[2];
                        }
                        if (agencyDto.MeetingHours.Tuesday.Count >= 4)
                        {
                            agency.OpenMeetingHourTuesday4 = agencyDto.MeetingHours.Tuesday[3];
                        }
                    }
                    if (agencyDto.MeetingHours.Wednesday != null)
                    {
                        if (agencyDto.MeetingHours.Wednesday.Count >= 1)
                        {
                            agency.OpenMeetingHourWednesday1 = agencyDto.MeetingHours.Wednesday[0];
                        }
                        if (agencyDto.MeetingHours.Wednesday.Count >= 2)
                        {
                            agency.OpenMeetingHourWednesday2 = agencyDto.MeetingHours.Wednesday[1];
                        }
                        if (agencyDto.MeetingHours.Wednesday.Count >= 3)
                        {
                            agency.OpenMeetingHourWednesday3 = agencyDto.MeetingHours.Wednesday[2];
                        }
                        if (agencyDto.MeetingHours.Wednesday.Count >= 4)
                        {
                            agency.OpenMeetingHourWednesday4 = agencyDto.MeetingHours.Wednesday[3];
                        }
                    }
                    if (agencyDto.MeetingHours.Thursday != null)
                    {
                        if (agencyDto.MeetingHours.Thursday.Count >= 1)
                        {
                            agency.OpenMeetingHourThursday1 = agencyDto.MeetingHours.Thursday[0];
                        }
                        if (agencyDto.MeetingHours.Thursday.Count >= 2)
                        {
                            agency.OpenMeetingHourThursday2 = agencyDto.MeetingHours.Thursday[1];
                        }
                        if (agencyDto.MeetingHours.Thursday.Count >= 3)
                        {
                            agency.OpenMeetingHourThursday3 = agencyDto.MeetingHours.Thursday[2];
                        }
                        if (agencyDto.MeetingHours.Thursday.Count >= 4)
                        {
                            agency.OpenMeetingHourThursday4 = agencyDto.MeetingHours.Thursday[3];
                        }
                    }
                    if (agencyDto.MeetingHours.Friday != null)
                    {
                        if (agencyDto.MeetingHours.Friday.Count >= 1)
                        {
                            agency.OpenMeetingHourFriday1 = agencyDto.MeetingHours.Friday[0];
                        }
                        if (agencyDto.MeetingHours.Friday.Count >= 2)
                        {
                            agency.OpenMeetingHourFriday2 = agencyDto.MeetingHours.Friday[1];
                        }
                        if (agencyDto.MeetingHours.Friday.Count >= 3)
                        {
                            agency.OpenMeetingHourFriday3 = agencyDto.MeetingHours.Friday[2];
                        }
                        if (agencyDto.MeetingHours.Friday.Count >= 4)
                        {
                            agency.OpenMeetingHourFriday4 = agencyDto.MeetingHours.Friday[3];
                        }
                    }
                }

                // Convert location Dto
                if (agencyDto.Location != null)
                {
                    // Location is produced by LocationConverter on AgencyDto. With a null
                    // Location, both coordinates keep the value a new Agency starts with.
                    agency.Latitude = agencyDto.Location.Latitude;
                    agency.Longitude = agencyDto.Location.Longitude;
                }

                // With null Types, nothing is assigned here. A list that is present but empty
                // still yields an empty Types collection.
                if (agencyDto.Types != null)
                {
                    agency.Types = new List<AgencyType>();
                    foreach (string type in agencyDto.Types)
                    {
                        // Each type string becomes its own row, linked by the DTO id. Repeated
                        // strings give repeated rows, since nothing is deduplicated.
                        agency.Types.Add(new AgencyType
                        {
                            AgencyId = agencyDto.Id,
                            Type = type
                        });
                    }
                }

                // The agency is kept even when every optional block was null, leaving only Id and
                // Name set.
                agencies.Add(agency);
            }
            return agencies;
        }

        /// <summary>
        /// Convertit une liste de AgencyDto en une liste de AgencyType
        /// </summary>
        /// <returns>The agency dto list to agency type list.</returns>
        /// <param name="agenciesListDto">Agencies list dto.</param>
        public List<AgencyType> ConvertAgencyDtoListToAgencyTypeList(List<AgencyDto> agenciesListDto)
        {
            // Unlike the Types collection built in the method above, this list guarantees at least
            // one row per agency.
            List<AgencyType> agencyTypes = new List<AgencyType>();

            foreach (AgencyDto agencyDto in agenciesListDto)
            {
                // Null and empty type lists are treated alike, and both fall to the else branch.
                if ((agencyDto.Types != null) && (agencyDto.Types.Count > 0))
                {
                    foreach (string type in agencyDto.Types)
                    {
                        agencyTypes.Add(new AgencyType
                        {
                            AgencyId = agencyDto.Id,
                            Type = type
                        });
                    }
                }
                else
                {
                    // For example, agencies whose types are [a, b], null and [] produce four rows:
                    // two for the first agency, then one row with an empty Type for each of the
                    // other two.
                    agencyTypes.Add(new AgencyType
                    {
                        AgencyId = agencyDto.Id,
                        Type = string.Empty
                    });
                }
            }
            // Rows follow input order, agency by agency, and keep each agency's types in their
            // listed order.
            return agencyTypes;
        }

        /// <summary>
        /// Convertie une liste de AgencyCitiesDto en type City et Postcode pour la table agency_coverage
        /// </summary>
        /// <param name="agenciesCities">Agencies cities.</param>
        /// <param name="cities">Cities.</param>
        /// <param name="postcodes">Postcodes.</param>
        /// <param name="agencyCityRel">Agency city rel.</param>
        /// <param name="postcodeCityRel">Postcode city rel</param>
        public void ConvertAgencyCitiesDtoListToTypeList(List<AgencyCitiesDto
        > agenciesCities, out List<City> cities, out List<Postcode> postcodes, out List<AgencyCity> agencyCityRel, out List<PostcodeCityRelation> postcodeCityRel)
        {
            // All four outputs are created before the loop, so an empty input still yields four
            // empty lists rather than null. agenciesCities, each PostCode map and each city list
            // must be non-null, or the foreach loops throw.
            cities = new List<City>();
            postcodes = new List<Postcode>();
            agencyCityRel = new List<AgencyCity>();
            postcodeCityRel = new List<PostcodeCityRelation>();
            // Deduplication applies only within this call. Postcodes are keyed by their code, and
            // cities by the postcode, an underscore and the city name.
            var cityDictionary = new Dictionary<string, City>();
            var postcodeDictionary = new Dictionary<string, Postcode>();
            string agencyCityRelId;
            // Both counters start at 0 and are incremented before use, so ids run 1, 2, 3 in
            // first-seen order and restart on every call. For example, agency A with {p1: [c1]}
            // and agency B with {p1: [c1, c2]} give postcode 1 and cities 1 and 2. They also give
            // postcode-city pairs (1,1) and (1,2), and agency-city links (A,1), (B,1) and (B,2).
            int cityIndex = 0;
            int postcodeIndex = 0;

            // Pour chaque agency_cities
            foreach (var agencyCities in agenciesCities)
            {
                // Récupère l'id de l'agence
                agencyCityRelId = agencyCities.AgencyId;
                // Pour chaque postcode
                foreach (var agencyCityPostcode in agencyCities.PostCode)
                {
                    // Si le post code n'existe pas déjà dans la collection locales des post codes
                    Postcode postcode;
                    // A postcode already seen, possibly under another agency, reuses its existing
                    // row and id instead of creating a second one.
                    if (postcodeDictionary.ContainsKey(agencyCityPostcode.Key))
                    {
                        postcode = postcodeDictionary[agencyCityPostcode.Key];
                    }
                    else
                    {
                        postcodeIndex++;
                        postcode = new Postcode() { Id = postcodeIndex, Code = agencyCityPostcode.Key };
                        postcodes.Add(postcode);
                        // Registering the new postcode lets later agencies, and later cities under
                        // the same code, reuse this id.
                        postcodeDictionary.Add(agencyCityPostcode.Key, postcode);
                    }

                    // Pour chaque ville
                    foreach (var city in agencyCityPostcode.Value)
                    {
                        // Si cette combination nom de ville - code postal n'existe pas déjà 
                        string keyCity = agencyCityPostcode.Key + "_" + city;

                        City vcity;
                        // A city is identified by its postcode and name together, so the same name
                        // under two postcodes becomes two City rows with different ids.
                        if (cityDictionary.ContainsKey(keyCity))
                        {
                            // A known city adds no new postcode-city relation, but the agency link
                            // below is still recorded once per occurrence. A name repeated in one
                            // agency's list therefore gives repeated links.
                            vcity = cityDictionary[keyCity];
                        }
                        else
                        {
                            // On doit ajouter cette ville à la collection locale des villes
                            cityIndex++;
                            // The postcode-city relation is added only in this branch, so each
                            // pair appears once no matter how many agencies cover it.
                            vcity = new City() { Id = cityIndex, Name = city };
                            cities.Add(vcity);

                            // On doit déclarer une relation pour l'insertion postcode city
                            postcodeCityRel.Add(new PostcodeCityRelation(postcode.Id, vcity.Id));
                            cityDictionary.Add(keyCity, vcity);
                        }

                        // On doit ajouter une relation vers agency coverage pour l'insertion agency city
                        agencyCityRel.Add(new AgencyCity() { AgencyId = agencyCityRelId, CityId = vcity.Id });
                    }
                }
            }
        }
    }
}

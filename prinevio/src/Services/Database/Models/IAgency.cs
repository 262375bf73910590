/*
 * Read-only agency contract: an id, a list of types, a name, and address parts from postcode and
 * city down to number, street and complement.
 */
using System.Collections.Generic;

namespace prinevio.Sources.Services.Database.Models
{
    public interface IAgency
    {
        string Id { get; }
        List<AgencyType> Types { get; }

        string Name { get; }
        string PostCode { get; }
        string City { get; }

        string Numero { get; }

        string Street { get; }
        string AddressComplementary { get; }
    }
}

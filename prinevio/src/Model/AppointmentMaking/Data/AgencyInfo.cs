/*
 * Describes an agency and precomputes two display addresses. The parameterless constructor leaves
 * every field null.
 */
using System;
namespace prinevio.Sources.Model.AppointmentMaking.Data
{
    public class AgencyInfo
    {
        public string IdAgency { get; }
        public string Name { get; }
        public string Address { get; }
        public string PostalCodeAndCity { get; }
        public string FullAddress { get; }
        public string FullAddressWithName { get; }

        public AgencyInfo() {}
        public AgencyInfo(string name, string address, string postalCodeAndCity, string idAgency = null)
        {
            IdAgency = idAgency;
            Name = name; 
            Address = address; 
            PostalCodeAndCity = postalCodeAndCity;
            // The parts are joined with newlines, so a name, "1 Main St" and "12345 Town" give
            // three lines in FullAddressWithName.
            FullAddress = String.Join("\n", Address, PostalCodeAndCity);
            FullAddressWithName = String.Join("\n", Name, FullAddress);
        }
    }
}

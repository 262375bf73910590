/*
 * Holds an agency's postal address as read from the nested "addr" JSON object, with each short
 * JSON key mapped to a string property. Every value stays a string, including the number and the
 * postcode. AgenciesConverter copies the five values unchanged onto the flat Agency fields.
 */
namespace prinevio.Sources.Services.Database.Synchronizer.Dto
{
    public class AgencyAddressDto
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public AgencyAddressDto()
        {
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "addrcompl")]
        public string AddressComplementary
        {
            get;
            set;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "num")]
        public string Numero
        {
            get;
            set;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "voie")]
        public string Street
        {
            get;
            set;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "cp")]
        public string PostCode
        {
            get;
            set;
        }

        [Newtonsoft.Json.JsonProperty(PropertyName = "ville")]
        public string City
        {
            get;
            set;
        }
    }
}

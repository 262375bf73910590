/*
 * Data shapes for the personal space JSON reply: the root's espacePerso object maps to
 * PersonalSpaceInfoDto, whose Postcode is read from deaAoPos through JsonIntToPostcodeConverter.
 */
using Newtonsoft.Json;
using prinevio.Sources.Utils.Json;

namespace prinevio.Sources.Services.PersonalSpace.Dto
{
    public class PersonalSpaceResponseDto
    {
        [JsonProperty ("espacePerso")]
        public PersonalSpaceInfoDto Info { get; set; }

        public PersonalSpaceResponseDto ()
        {
        }
    }

    public class PersonalSpaceInfoDto
    {
        [JsonProperty ("deaAoPos")]
        [JsonConverter (typeof(JsonIntToPostcodeConverter))]
        public string Postcode { get; set; }

        public PersonalSpaceInfoDto ()
        {
        }
    }
}

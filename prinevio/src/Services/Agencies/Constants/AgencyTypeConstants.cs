/*
 * String agency type codes, the kind of value that the agency search methods take as their agency
 * type.
 */
namespace prinevio.Sources.Services.Agencies.Constants
{
    public static class AgencyTypeConstants
    {
        public const string GENERAL = "generaliste";
        public const string EXECUTIVE = "cadres";
        public const string CINEMA = "spectacle";
        public const string OTHER = "autre";
        public const string UNDEFINED = "";
    }
}

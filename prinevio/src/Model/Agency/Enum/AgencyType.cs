/*
 * Kinds of agency, with Unknown first, so it is the zero default.
 */
namespace prinevio.Sources.Model.Agency.Enum
{
    public enum AgencyType
    {
        Unknown,
        Conventional,
        Specialized
    }
}

/*
 * Kinds of searched place; Unknown is first, so it is the zero default.
 */
namespace prinevio.Sources.Model.Agency.Enum
{
    public enum PlaceType
    {
        Unknown,
        County,
        District
    }
} 

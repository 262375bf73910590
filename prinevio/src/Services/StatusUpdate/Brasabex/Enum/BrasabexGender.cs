/*
 * Gender codes for Brasabex, with UNKNOWN as zero, the enum's default value.
 */
namespace prinevio.Sources.Services.StatusUpdate.Brasabex.Enum
{
    public enum BrasabexGender
    {
        UNKNOWN = 0,
        MALE = 1,
        FEMALE = 2
    }
}

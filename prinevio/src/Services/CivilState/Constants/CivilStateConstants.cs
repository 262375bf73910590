/*
 * Civility title strings for male, female and miss, kept as string constants.
 */
namespace prinevio.Sources.Services.CivilState.Constants
{
    public static class CivilStateConstants
    {
        public const string CIVILITY_MALE = "M.";
        public const string CIVILITY_FEMALE = "Mme";
        public const string CIVILITY_MISS = "Mlle";
    }
}

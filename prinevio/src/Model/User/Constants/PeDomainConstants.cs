namespace prinevio.Sources.Model.User.Constants
{
    public static class PeDomainConstants
    {
        /// <summary>
        /// Category code read from user data and matched against these constants.
        /// </summary>
        public const string USER_CATEGORY_STANDARD = "AC"; // Small wording reminder : AC stand for AllocataireCotisant :D

        public const string USER_CATEGORY_PERIODIC_SHOWBIZ = "IS"; // Intermittent du Spectacle
    }
}

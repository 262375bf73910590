/*
 * Holds the alias name of the agencies database, for use in request text.
 */
namespace prinevio.Sources.Services.Database.Constants
{
    public static class RequestConstants
    {
        public const string AGENCIES_DB_ALIAS = "ADB";
    }
}

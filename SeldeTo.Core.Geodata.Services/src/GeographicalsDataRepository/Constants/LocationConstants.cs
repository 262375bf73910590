namespace SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Constants
{
    /// <summary>
    /// Column names of the location rows the place searches return.
    /// </summary>
    public static class LocationConstants
    {
        public const string NAME_COLUMN_NAME = "name";
        public const string POSTCODE_COLUMN_NAME = "code";
    }
}

namespace prinevio.Sources.Services.Database.Models
{
    /// <summary>
    /// Tag that marks how a search result was found. Each value applies to only one kind of result.
    /// </summary>
    public enum SearchTag
    {
        // Only applicable on Locations
        DEFAULT = 0,

        // Only applicable on Locations
        LINKED = 1,

        // Only applicable on Agencies
        PROXIMITY = 2
    }
}

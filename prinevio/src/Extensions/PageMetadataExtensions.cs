using NormeZo.Forms.Extras.Navigations;

namespace prinevio.Sources.Extensions
{
    /// <summary>
    /// Extension for Page Metadata
    /// </summary>
    public static class PageMetadataExtensions
    {
        /// <summary>
        /// Indicates whether the pageMetadata is HomePage
        /// </summary>
        /// <param name="pageMetadata">pageMetadata</param>
        /// <returns>True if pageMetadata is HomePage</returns>
        public static bool IsHomePage(this PageMetadata pageMetadata)
        {
            // The comparison is exact and case-sensitive, and a null metadata is never the home
            // page.
            return pageMetadata != null && pageMetadata.PageKey == "HomePage";
        }
    }
}

/*
 * Holds two flags saying whether the search-place page and the agency list page start opened, and
 * can copy another instance.
 */
namespace prinevio.Sources.Pages.Agency
{
    public class AgencyPagesInitParams
    {
        public bool IsSearchPlacePageOpened { get; set; }
        public bool IsAgencyListPageOpened { get; set; }

        public AgencyPagesInitParams(bool isSearchPlacePageOpened = false, bool isAgencyListPageOpened = false)
        {
            IsSearchPlacePageOpened = isSearchPlacePageOpened;
            IsAgencyListPageOpened = isAgencyListPageOpened;
        }

        /// <summary>
        /// Copies both flags by value, so later edits to either instance do not affect the other. A
        /// null argument throws NullReferenceException.
        /// </summary>
        public AgencyPagesInitParams(AgencyPagesInitParams initParams)
        {
            IsSearchPlacePageOpened = initParams.IsSearchPlacePageOpened;
            IsAgencyListPageOpened = initParams.IsAgencyListPageOpened;
        }
    }
}

/*
 * Maps each agency to a group key string chosen from its search tag, so an IGroupProvider consumer
 * can group agencies by how they were found.
 */
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Utils;

namespace prinevio.Sources.Pages.Agencies.Utils
{
    using Agency = prinevio.Sources.Services.Database.Models.Agency;
    public class AgencyGroupProvider : IGroupProvider<Agency>
    {
        public AgencyGroupProvider()
        {
        }

        public string GetGroup(Agency agency)
        {
            switch (agency.SearchTag)
            {
                case SearchTag.DEFAULT:
                    return "AgenciesGroupDefault";
                case SearchTag.LINKED:
                    return "AgenciesGroupLinked";
                case SearchTag.PROXIMITY:
                    return "AgenciesGroupProximity";
                // Any tag not listed falls back to the same key as DEFAULT, so every agency lands
                // in some group.
                default:
                    return "AgenciesGroupDefault";
            }
        }
    }
}

/*
 * Visitor categories with explicit, non-consecutive integer values; keep the existing numbers
 * unchanged when adding members.
 */
namespace prinevio.Sources.Analytics.Home
{
    public enum XitiVisitorCategories
    {
        UNKNOWN = 0,
        DE_RG_REGISTRED = 2,
        CANDIDATE_ONLY = 3,
        DE_IS_REGISTRED = 8,
        DE_RG_REMOVED = 9,
        DE_IS_REMOVED = 10
    }
}

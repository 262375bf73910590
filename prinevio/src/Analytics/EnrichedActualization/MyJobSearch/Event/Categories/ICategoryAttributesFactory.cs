/*
 * Factory contract whose Create returns an ICategoryAttributes for category tracking.
 */
namespace prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.Event.Categories
{
    public interface ICategoryAttributesFactory
    {
        ICategoryAttributes Create();
    }
}

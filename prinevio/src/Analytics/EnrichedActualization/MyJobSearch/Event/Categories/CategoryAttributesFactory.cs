/*
 * Creates a fresh category tracker on each call, each one timed with the shared current clock.
 */
using NodaTime;
using NormeZo.Time.NodaTime;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.Event.Categories
{
    public class CategoryAttributesFactory : ICategoryAttributesFactory
    {
        public ICategoryAttributes Create() => new CategoryAttributes(CurrentClock.Clock);
    }
}

/*
 * Holds an INavigationMetricsManager in a settable property, set by the second constructor or
 * later; the parameterless constructor leaves it null.
 */
using prinevio.Sources.Services.Pages;

namespace prinevio.Sources.Analytics
{
    public class BaseAgentAnalyticsConfigurer
    {
        public BaseAgentAnalyticsConfigurer()
        {
        }

        public BaseAgentAnalyticsConfigurer(INavigationMetricsManager navMetricsManager)
        {
            NavigationMetricsManager = navMetricsManager;
        }

        public INavigationMetricsManager NavigationMetricsManager { get; set; }
    }
}

/*
 * Turns an AnalyticsEvent into string keys and string values.
 */
using System.Collections.Generic;

namespace SeldeTo.Analytics.Providers
{
    public interface IAnalyticsEventPostProcessor
    {
        IDictionary<string, string> PostProcess(AnalyticsEvent evt);
    }
}

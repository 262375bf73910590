using System.Collections.Generic;
using System.Linq;

namespace NormeZo.FollowAnalytics.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// A copy the SDK accepts: entries with a blank key or a null value are left out.
        /// </summary>
        public static IDictionary<string, string> Sanitize(this IDictionary<string, string> attributes)
        {
            return attributes
                .Where(pair => !string.IsNullOrWhiteSpace(pair.Key) && pair.Value != null)
                .ToDictionary(pair => pair.Key, pair => pair.Value);
        }
    }
}

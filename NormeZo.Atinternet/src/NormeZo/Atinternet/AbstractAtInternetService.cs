/*
 * Shared base for the tagging service. It turns list-based page indicators and key/value action
 * pairs into the forms the abstract overloads take, and keeps an app-wide indicator table that
 * subclasses send with each page tag. Subclasses supply initialization, the dictionary-based
 * TagPage and TagAction, and the visitor calls. Every convenience overload here only reshapes its
 * arguments and forwards to one of them.
 */
using System.Collections.Generic;

namespace NormeZo.Atinternet
{
    public abstract class AbstractAtInternetService : IAtInternetService
    {
        /// <summary>
        /// App-wide indicators keyed by index. Entries persist until overwritten, and subclasses
        /// read the whole table on every page tag.
        /// </summary>
        protected Dictionary<int, string> AppIndicators = new Dictionary<int, string>();

        public abstract void Initialize(XitiConfiguration config);

        public void TagAction(KeyValuePair<string, TagActionType> pair, int subsite = -1)
        {
            this.TagAction(pair.Key, pair.Value, subsite);
        }

        public abstract void TagAction(string actionName, TagActionType actionType, int subsite = -1);

        public void TagPage(string pageName, List<string> indicators = null, int subsite = -1)
        {
            IDictionary<int, string> indicatorsMap = ToIndicatorsMap(indicators);
            TagPage(pageName, (IDictionary<int, string>)indicatorsMap, subsite);
        }

        public abstract void TagPage(string pageName, IDictionary<int, string> indicators = null, int subsite = -1);

        public void TagPage(string pageName, int visitorId, int visitorCategory, List<string> indicators = null, int subsite = -1)
        {
            IDictionary<int, string> indicatorsMap = ToIndicatorsMap(indicators);
            this.TagPage(pageName, visitorId, visitorCategory, indicatorsMap, subsite);
        }

        public abstract void TagPage(string pageName, int visitorId, int visitorCategory, IDictionary<int, string> indicators = null, int subsite = -1);

        /// <summary>
        /// Numbers list entries from 1, not 0, so ["home", "news"] becomes {1: "home", 2: "news"}.
        /// A null or empty list yields an empty map, never null, so downstream callers always get a
        /// dictionary.
        /// </summary>
        private static IDictionary<int, string> ToIndicatorsMap(List<string> indicators = null)
        {
            Dictionary<int, string> indicatorsMap = new Dictionary<int, string>();
            if (indicators != null && indicators.Count > 0)
            {
                for (int i = 0; i < indicators.Count; i++)
                {
                    indicatorsMap[i + 1] = indicators[i];
                }
            }
            return indicatorsMap;
        }

        /// <summary>
        /// Inserts or replaces, so calling twice with the same index keeps only the latest value. A
        /// null value is stored as is, and the Android service skips null values when building
        /// tags.
        /// </summary>
        public void AddOrUpdateAppIndicators(int index, string value)
        {
            if (this.AppIndicators.ContainsKey(index))
            {
                this.AppIndicators[index] = value;
            }
            else
            {
                this.AppIndicators.Add(index, value);
            }
        }

        public abstract void SetVisitor(int visitorId);

        public abstract void SetVisitor(string visitorId);

        public abstract void SetVisitor(int visitorId, int visitorCategory);

        public abstract void SetVisitor(string visitorId, int visitorCategory);

        public abstract void UnsetVisitor();
    }
}

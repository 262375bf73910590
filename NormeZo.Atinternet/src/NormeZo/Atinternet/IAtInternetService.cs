/*
 * Platform-neutral contract for page and action tagging, visitor identification and app-wide
 * indicators, which callers reach through CrossAtInternet.Current.
 */
using System;
using System.Collections.Generic;

namespace NormeZo.Atinternet
{
    public interface IAtInternetService
    {
        void Initialize(XitiConfiguration config);
        /// <summary>
        /// List indicators are numbered from 1 before being sent, so the first entry becomes
        /// indicator 1.
        /// </summary>
        void TagPage(string pageName, List<string> indicators = null, int subsite = -1);

        void TagPage(string pageName, IDictionary<int, string> indicators = null, int subsite = -1);

        /// <summary>
        /// Calls to this overload compile with a warning pointing to the TagPage, SetVisitor and
        /// UnsetVisitor sequence.
        /// </summary>
        [Obsolete("Use TagPage + SetVisitor + UnSetVisitor")]
        void TagPage(string pageName, int visitorId, int visitorCategory, List<string> indicators = null, int subsite = -1);

        [Obsolete("Use TagPage + SetVisitor + UnSetVisitor")]
        void TagPage(string pageName, int visitorId, int visitorCategory, IDictionary<int, string> indicators = null, int subsite = -1);

        void TagAction(KeyValuePair<string, TagActionType> pair, int subsite = -1);

        void TagAction(string actionName, TagActionType actionType, int subsite = -1);

        void SetVisitor(int visitorId);

        void SetVisitor(string visitorId);

        void SetVisitor(int visitorId, int visitorCategory);

        void SetVisitor(string visitorId, int visitorCategory);

        void UnsetVisitor();
        void AddOrUpdateAppIndicators(int index, string value);
    }
}

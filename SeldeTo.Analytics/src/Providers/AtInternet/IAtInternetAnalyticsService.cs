/*
 * Tagging operations for AT Internet. Pages are tagged by name with optional indicators and
 * subsite. Actions are given as a name and type, as a pair, or as an ActionTag. The visitor can be
 * set or cleared.
 */
using System;
using System.Collections.Generic;

namespace SeldeTo.Analytics.Providers.AtInternet
{
    public interface IAtInternetAnalyticsService
    {
        void TagPage(String pageName, List<string> indicators = null, int subsite = -1);

        [Obsolete("Use TagPage + SetVisitor + UnSetVisitor")]
        void TagPage(String pageName, int visitorId, int visitorCategory, List<string> indicators = null, int subsite = -1);
        void TagAction(String actionName, ActionTagType actionType, int subsite = -1);
        void TagAction(KeyValuePair<string, ActionTagType> pair, int subsite = -1);
        void TagAction(ActionTag action, int subsite = -1);
        void SetVisitor(string visitorId);
        void SetVisitor(string visitorId, int visitorCategory);
        void UnsetVisitor();
    }
}

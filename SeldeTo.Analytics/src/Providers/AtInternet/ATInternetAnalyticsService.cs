/*
 * Adapts the older IAtInternetAnalyticsService interface onto an IAtInternetFacade. Each method
 * passes its arguments unchanged to the facade method of the same name, so logging, initialization
 * checks and error handling are whatever the facade does.
 */
using System;
using System.Collections.Generic;

namespace SeldeTo.Analytics.Providers.AtInternet
{

    [Obsolete("Use AtInternetFacade instead")]
    public class ATInternetAnalyticsService : IAtInternetAnalyticsService
    {
        private readonly IAtInternetFacade _facade;

        public ATInternetAnalyticsService(IAtInternetFacade facade)
        {
            _facade = facade;
        }

        /// <summary>
        /// Defaults such as a subsite of -1 and null indicators are forwarded as given, not filled
        /// in here.
        /// </summary>
        public void TagPage(string pageName, List<string> indicators = null, int subsite = -1)
        {
            _facade.TagPage(pageName, indicators, subsite);
        }

        public void TagPage(string pageName, int visitorId, int visitorCategory, List<string> indicators = null, int subsite=-1)
        {
            _facade.TagPage(pageName, visitorId, visitorCategory, indicators, subsite);
        }

        public void TagAction(string actionName, ActionTagType actionType, int subsite=-1)
        {
            _facade.TagAction(actionName, actionType, subsite);
        }

        public void TagAction(KeyValuePair<string, ActionTagType> pair, int subsite = -1)
        {
            _facade.TagAction(pair, subsite);
        }

        public void TagAction(ActionTag action, int subsite = -1)
        {
            _facade.TagAction(action, subsite);
        }


        /// <summary>
        /// Visitor calls go straight to the facade with no extra handling.
        /// </summary>
        public void SetVisitor(string visitorId){
            _facade.SetVisitor(visitorId);
        }

        public void SetVisitor(string visitorId, int visitorCategory){
            _facade.SetVisitor(visitorId, visitorCategory);
        }

        public void UnsetVisitor(){
            _facade.UnsetVisitor();
        }
    }
}

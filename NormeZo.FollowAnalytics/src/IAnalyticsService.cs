using System;
using System.Collections.Generic;

namespace NormeZo.FollowAnalytics
{
    /// <summary>
    /// Events, errors and user profile sent to the FollowAnalytics SDK.
    /// </summary>
    public interface IAnalyticsService
    {
        void TagEvent(string eventName, IDictionary<string, string> attributes = null);
        void TagError(string errorName, IDictionary<string, string> attributes = null);

        /// <summary>
        /// A null value unsets the attribute.
        /// </summary>
        void SetCustomAttribute(string attribute, string value);
        void SetCustomAttribute(string attribute, bool? value);
        void SetCustomAttribute(string attribute, double? value);
        void SetCustomAttribute(string attribute, int? value);
        void SetCustomAttribute(string attribute, DateTime? value);

        string GetUserId();
        void SetUserId(string userId);
    }
}

/*
 * Forwards app analytics calls to the static FollowAnalyticsSDK.FollowAnalytics API behind the
 * IAnalyticsService interface, so callers never touch the SDK directly. Event and error tagging
 * first pass any attribute dictionary through the Sanitize extension. The typed SetCustomAttribute
 * overloads send each nullable value to the matching SDK user-attribute setter. The remaining
 * methods read or write the user id, device id and analytics opt-in directly. The class holds no
 * state, so every call goes straight to the SDK.
 */
using System;
using System.Collections.Generic;
using NormeZo.FollowAnalytics.Extensions;

namespace NormeZo.FollowAnalytics
{
    public class AnalyticsService : IAnalyticsService
    {
        public void TagEvent(string eventName, IDictionary<string, string> attributes = null)
        {
            // A null attributes argument skips Sanitize and is passed to LogEvent as null.
            IDictionary<string, string> eventAttributes = attributes?.Sanitize();

            FollowAnalyticsSDK.FollowAnalytics.LogEvent(eventName, eventAttributes);
        }

        public void TagError(string errorName, IDictionary<string, string> attributes = null)
        {
            IDictionary<string, string> errorAttributes = attributes?.Sanitize();
            FollowAnalyticsSDK.FollowAnalytics.LogError(errorName, errorAttributes);
        }

        public void SetCustomAttribute(string attribute, string value)
        {
            FollowAnalyticsSDK.FollowAnalytics.UserAttributes.SetString(attribute, value);
        }

        public void SetCustomAttribute(string attribute, bool? value)
        {
            FollowAnalyticsSDK.FollowAnalytics.UserAttributes.SetBoolean(attribute, value);
        }

        public void SetCustomAttribute(string attribute, double? value)
        {
            FollowAnalyticsSDK.FollowAnalytics.UserAttributes.SetNumber(attribute, value);
        }

        /// <summary>
        /// Both int? and double? values reach SetNumber; this overload lets int arguments bind here
        /// without a conversion.
        /// </summary>
        public void SetCustomAttribute(string attribute, int? value)
        {
            FollowAnalyticsSDK.FollowAnalytics.UserAttributes.SetNumber(attribute, value);
        }

        public void SetCustomAttribute(string attribute, DateTime? value)
        {
            FollowAnalyticsSDK.FollowAnalytics.UserAttributes.SetDateTime(attribute, value);
        }

        public string GetUserId()
        {
            return FollowAnalyticsSDK.FollowAnalytics.GetUserId();
        }

        public void SetUserId(string userId)
        {
            FollowAnalyticsSDK.FollowAnalytics.SetUserId(userId);
        }

        public bool GetOptInAnalytics()
        {
            return FollowAnalyticsSDK.FollowAnalytics.GetOptInAnalytics();
        }

        public string GetDeviceId()
        {
            return FollowAnalyticsSDK.FollowAnalytics.GetDeviceId();
        }
    }

}

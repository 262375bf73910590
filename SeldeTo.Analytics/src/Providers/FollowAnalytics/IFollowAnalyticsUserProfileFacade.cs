/*
 * User-profile operations: logging and error configuration, custom attributes typed as string or
 * as nullable bool, double, int or DateTime, and getting or setting the user id.
 */
using System;

namespace SeldeTo.Analytics.Providers.FollowAnalytics
{
    public interface IFollowAnalyticsUserProfileFacade
    {
        void Configure(bool logEnabled, bool silentErrors);
        void SetCustomAttribute(string attributeKey, string value);
        void SetCustomAttribute(string attributeKey, bool? value);
        void SetCustomAttribute(string attributeKey, double? value);
        void SetCustomAttribute(string attributeKey, int? value);
        void SetCustomAttribute(string attributeKey, DateTime? value);
        string GetUserId();
        void SetUserId(string userId);        
    }
}

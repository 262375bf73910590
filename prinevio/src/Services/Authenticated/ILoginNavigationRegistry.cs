/*
 * Extends the navigation registry with pages that need a logged-in user, registered and queried by
 * Type, by generic argument or by page key.
 */
using System;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.Forms.Extras.Navigations.Configurations;

namespace prinevio.Sources.Services.Authenticated
{
    public interface ILoginNavigationRegistry : INavigationRegistry
    {
        bool IsLoginRequired<T>();

        bool IsLoginRequired(string pageKey);

        bool IsLoginRequired(Type pageType);

        /// <summary>
        /// Every registration overload takes an optional noHistory flag that defaults to false.
        /// </summary>
        void RegisterLoggedPage(Type pageType, bool noHistory = false);

        void RegisterLoggedPage(Type pageType, string pageKey, bool noHistory = false);

        void RegisterLoggedPage<T>(bool noHistory = false);

        void RegisterLoggedPage<T>(string pageKey, bool noHistory = false);
    }
}

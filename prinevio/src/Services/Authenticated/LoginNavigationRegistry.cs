/*
 * Wraps a navigation registry and adds one flag per page key recording whether that page needs a
 * logged-in session. Register and RegisterLoggedPage both hand the page to the wrapped registry
 * under the same key and differ only in the flag they store. Every lookup and resolve call is
 * forwarded unchanged, while IsLoginRequired reads only the local flag table.
 */
using System;
using NormeZo.Forms.Extras.Navigations.Configurations;

namespace prinevio.Sources.Services.Authenticated
{
    public class LoginNavigationRegistry : ILoginNavigationRegistry
    {
        private readonly INavigationRegistry _navigationRegistry;
        /// <summary>
        /// Keyed by page key; the type-only overloads use the type's FullName as key. Registering
        /// the same key again overwrites its earlier flag, so the last call wins.
        /// </summary>
        private readonly System.Collections.Generic.IDictionary<string, bool> _logginRequired = new System.Collections.Generic.Dictionary<string, bool>();

        /// <summary>
        /// Falls back to a fresh NavigationRegistry when none is injected.
        /// </summary>
        public LoginNavigationRegistry() : this(new NavigationRegistry())
        {

        }

        public LoginNavigationRegistry(INavigationRegistry registry)
        {
            _navigationRegistry = registry;
        }

        public bool IsRegistered(string pageKey)
        {
            return _navigationRegistry.IsRegistered(pageKey);
        }

        public bool IsRegistered(Type pageType)
        {
            return _navigationRegistry.IsRegistered(pageType);
        }

        public bool IsRegistered<T>()
        {
            return _navigationRegistry.IsRegistered<T>();
        }

        public void Register(Type pageType, bool noHistory = false)
        {
            Register(pageType, pageType.FullName, noHistory);
        }

        public void Register(Type pageType, string pageKey, bool noHistory = false)
        {
            // Stores false explicitly rather than leaving the key out, so a page first registered
            // as logged and then re-registered here becomes public.
            _logginRequired[pageKey] = false;
            _navigationRegistry.Register(pageType, pageKey, noHistory);
        }

        public void Register<T>(bool noHistory = false)
        {
            Register(typeof(T), noHistory);
        }

        public void Register<T>(string pageKey, bool noHistory = false)
        {
            Register(typeof(T), pageKey, noHistory);
        }

        public void RegisterLoggedPage(Type pageType, bool noHistory = false)
        {
            RegisterLoggedPage(pageType, pageType.FullName, noHistory);
        }

        public void RegisterLoggedPage(Type pageType, string pageKey, bool noHistory = false)
        {
            _logginRequired[pageKey] = true;
            _navigationRegistry.Register(pageType, pageKey, noHistory);
        }

        public void RegisterLoggedPage<T>(bool noHistory = false)
        {
            RegisterLoggedPage(typeof(T), noHistory);
        }

        public void RegisterLoggedPage<T>(string pageKey, bool noHistory = false)
        {
            RegisterLoggedPage(typeof(T), pageKey, noHistory);
        }

        public System.Collections.Generic.IList<string> RegisteredKeys()
        {
            return _navigationRegistry.RegisteredKeys();
        }

        public PageConfiguration Resolve(Type pageType)
        {
            return _navigationRegistry.Resolve(pageType);
        }

        public PageConfiguration Resolve(string pageKey)
        {
            return _navigationRegistry.Resolve(pageKey);
        }

        public PageConfiguration Resolve<T>()
        {
            return _navigationRegistry.Resolve<T>();
        }

        public PageConfiguration ResolveOrDefault(Type pageType)
        {
            return _navigationRegistry.ResolveOrDefault(pageType);
        }

        public PageConfiguration ResolveOrDefault<T>()
        {
            return _navigationRegistry.ResolveOrDefault<T>();
        }

        public bool IsLoginRequired<T>()
        {
            return IsLoginRequired(typeof(T));
        }

        public bool IsLoginRequired(string pageKey)
        {
            // Unknown keys answer false, so a page never registered through this class is treated
            // as not needing login.
            return _logginRequired.ContainsKey(pageKey) && _logginRequired[pageKey];
        }

        public bool IsLoginRequired(Type pageType)
        {
            // Looks up by FullName, so a page registered under a custom key is not found this way.
            // Example: RegisterLoggedPage(typeof(P), "p") followed by IsLoginRequired(typeof(P))
            // returns false.
            return IsLoginRequired(pageType.FullName);
        }
    }
}

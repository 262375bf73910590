/*
 * Maps page keys and page types to PageConfiguration entries, kept in two dictionaries that
 * Register updates together. Resolve by key or type throws for an unknown entry. ResolveOrDefault
 * instead registers an unknown type on the fly under its full name with noHistory false, so
 * type-based navigation works without prior registration.
 */
using System;
using System.Collections.Generic;

namespace NormeZo.Forms.Extras.Navigations.Configurations
{
    public class NavigationRegistry : INavigationRegistry, INavigationRegister, IPageConfigurationResolver
    {
        readonly Dictionary<string, PageConfiguration> _pagesByKey = new Dictionary<string, PageConfiguration>();
        readonly Dictionary<Type, PageConfiguration> _pagesByType = new Dictionary<Type, PageConfiguration>();

        public void Register<T>(bool noHistory = false)
        {
            Register(typeof(T), noHistory);
        }

        public void Register<T>(string pageKey, bool noHistory = false)
        {
            Register(typeof(T), pageKey, noHistory);
        }

        /// <summary>
        /// The key defaults to the type's full name, e.g. a type App.Pages.LoginPage is registered
        /// under "App.Pages.LoginPage".
        /// </summary>
        public void Register(Type pageType, bool noHistory = false)
        {
            Register(pageType, pageType.FullName, noHistory);
        }

        public void Register(Type pageType, string pageKey, bool noHistory = false)
        {
            // A type may hold only one key: registering it again with the same key replaces the
            // entry (e.g. to change noHistory), while a different key throws.
            if (_pagesByType.ContainsKey(pageType))
            {
                var cfg = _pagesByType[pageType];
                if (cfg.PageKey != pageKey)
                {
                    var msg = string.Format("Another page with same type but diffrent key is already registered type=[{0}], oldKey=[{1}], newKey=[{2}]", pageType.FullName, cfg.PageKey, pageKey);
                    throw new Exception(msg);
                }
            }

            var newCfg = new PageConfiguration(pageKey, pageType, noHistory);

            // Both maps get the same new instance, so resolving by key or by type returns the same
            // object.
            _pagesByKey[pageKey] = newCfg;
            _pagesByType[pageType] = newCfg;
        }

        public bool IsRegistered(Type pageType) => _pagesByType.ContainsKey(pageType);

        public bool IsRegistered<T>() => IsRegistered(typeof(T));

        public bool IsRegistered(string pageKey) => _pagesByKey.ContainsKey(pageKey);

        public IList<string> RegisteredKeys()
        {
            // Returns a copy, so callers can change the list without touching the registry.
            return new List<string>(_pagesByKey.Keys);
        }

        public PageConfiguration Resolve(string pageKey)
        {
            if (_pagesByKey.TryGetValue(pageKey, out var cfg))
            {
                return cfg;
            }
            throw new Exception("Not registered page");
        }

        public PageConfiguration Resolve<T>() => Resolve(typeof(T));

        public PageConfiguration Resolve(Type pageType)
        {
            if (_pagesByType.TryGetValue(pageType, out var cfg))
            {
                return cfg;
            }
            throw new Exception("Not registered page");
        }

        public PageConfiguration ResolveOrDefault<T>() => ResolveOrDefault(typeof(T));

        public PageConfiguration ResolveOrDefault(Type pageType)
        {
            if (!IsRegistered(pageType))
            {
                Register(pageType);
            }
            return Resolve(pageType);
        }
    }
}

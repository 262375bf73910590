/*
 * Registers page types by Type or generic argument, optionally under a string key and with a
 * noHistory flag. It also reports whether a type or key is registered and lists the registered
 * keys.
 */
using System;
using System.Collections.Generic;

namespace NormeZo.Forms.Extras.Navigations.Configurations
{
    public interface INavigationRegister
    {
        void Register<T>(bool noHistory = false);

        void Register<T>(string pageKey, bool noHistory = false);

        void Register(Type pageType, bool noHistory = false);

        void Register(Type pageType, string pageKey, bool noHistory = false);

        bool IsRegistered(Type pageType);

        bool IsRegistered<T>();

        bool IsRegistered(string pageKey);

        IList<string> RegisteredKeys();
    }
}

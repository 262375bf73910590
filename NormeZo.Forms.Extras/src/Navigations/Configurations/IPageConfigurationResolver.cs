/*
 * Looks up a PageConfiguration by page key, Type or generic argument; the OrDefault forms exist
 * only for type lookups.
 */
using System;

namespace NormeZo.Forms.Extras.Navigations.Configurations
{
    public interface IPageConfigurationResolver
    {
        PageConfiguration Resolve(string pageKey);
        PageConfiguration Resolve<T>();
        PageConfiguration Resolve(Type pageType);
        PageConfiguration ResolveOrDefault<T>();
        PageConfiguration ResolveOrDefault(Type pageType);
    }
}

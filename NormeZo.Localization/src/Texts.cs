using NormeZo.DI;

namespace NormeZo.Localization
{
    /// <summary>
    /// Static access to the application's texts, for code that has no localization provider
    /// injected. The provider is the one registered in the container, so the lookup works only
    /// after the resolver is set.
    /// </summary>
    public static class Texts
    {
        public static string GetString(string key)
        {
            return DependencyResolver.Current.Resolve<ILocalizationResxProvider>().GetString(key);
        }
    }
}

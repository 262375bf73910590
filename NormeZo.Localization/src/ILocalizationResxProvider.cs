/*
 * Adds the resx base name and string lookup by key to the inherited ResourceManager.
 */
using NormeZo.Localization.Services.Resources;

namespace NormeZo.Localization
{
    public interface ILocalizationResxProvider : IResourceManagerProvider
    {
        string GetAppResxId();

        string GetString(string key);
    }
}

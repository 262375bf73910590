/*
 * Wraps a ResourceManager for one resx base name in a given assembly and looks up strings by key,
 * returning a marked key instead of an exception.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Text;
using NormeZo.Localization.Services.Resources;

namespace NormeZo.Localization
{
    public class DefaultLocalizationResxProvider : ILocalizationResxProvider
    {
        private string _resxId;
        private ResourceManager _resMgr;
        public DefaultLocalizationResxProvider(string resxId, Assembly assembly)
        {
            _resxId = resxId;
            _resMgr = new ResourceManager(resxId, assembly);

        }

        public string GetAppResxId()
        {
            return _resxId;
        }

        public ResourceManager ResourceManager { get { return _resMgr; } }

        public string GetString(string key)
        {
            try
            {
                // This overload uses the thread's current UI culture, not the culture held by
                // ILocalize; a key that is simply absent returns null.
                return ResourceManager.GetString(key);
            }
            catch (Exception)
            {
                // A failing lookup for "Title" yields "@Title", so the missing text stays visible.
                return $"@{key}";
            }
            
        }
    }
}

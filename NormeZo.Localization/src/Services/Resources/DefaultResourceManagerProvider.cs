/*
 * Holds a ResourceManager that Set can replace at any time; it starts null when the constructor
 * gets none.
 */
using System.Resources;

namespace NormeZo.Localization.Services.Resources
{
    public class DefaultResourceManagerProvider: IResourceManagerProvider
    {
        private ResourceManager _resMgr;
        public DefaultResourceManagerProvider(ResourceManager manager = null)
        {
            Set(manager);
        }

        /// <summary>
        /// Null is accepted, after which ResourceManager returns null.
        /// </summary>
        public void Set(ResourceManager manager)
        {
            _resMgr = manager;
        }

        public ResourceManager ResourceManager
        {
            get
            {
                return _resMgr;
            }
        }
    }
}

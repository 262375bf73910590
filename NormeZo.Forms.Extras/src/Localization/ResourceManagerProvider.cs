/*
 * Keeps the process-wide resource manager used for translation lookups; SetDefault replaces it
 * with one that reads the resources named after the given type's full name from that type's
 * assembly.
 */
using System.Reflection;
using System.Resources;

namespace NormeZo.Forms.Extras.Localization
{
    public static class LocalizationResourceManagerProvider
    {
        public static void SetDefault(System.Type type)
        {
            Default = new NamedResourceManager(type.FullName, type);
        }

        public static NamedResourceManager Default { get; private set; } = new NamedResourceManager("default", typeof(Empty));
    }

    public class NamedResourceManager : ResourceManager
    {
        /// <summary>
        /// Lookups always use the type; the name is only kept as ResourceId.
        /// </summary>
        public NamedResourceManager(string name, System.Type type) : base(type.FullName, type.GetTypeInfo().Assembly)
        {
            ResourceId = name;
        }
        public string ResourceId { get; private set; }
    }
}

/*
 * Looks up a resource by key starting at a visual element, walking up its Parent chain, then
 * falling back to Application.Current.Resources; TrySetStyle uses that lookup to apply a Style.
 */
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Utils
{
    public static class StaticResources
    {
        public static object GetResource(VisualElement visualElement, string key)
        {
            object resource = null;

            // The nearest ancestor wins: the first dictionary holding the key stops the walk, so a
            // child overrides the same key defined higher up.
            for (Element element = visualElement; element != null; element = element.Parent)
            {
                if (TryGetResource(element, key, out resource))
                {
                    return resource;
                }
            }

            return GetApplicationResource(key);
        }

        public static object GetApplicationResource(string key)
        {
            if (Application.Current != null && Application.Current.Resources != null &&
                Application.Current.Resources.TryGetValue(key, out var o))
            {
                return o;
            }

            return null;
        }

        private static bool TryGetResource(object p, string key, out object resource)
        {
            var visualElement = p as VisualElement;
            // Parents that are neither a VisualElement nor a ResourceDictionary, or whose
            // Resources is null, are skipped rather than ending the walk.
            var resourceDictionary = visualElement?.Resources ?? p as ResourceDictionary;
            if (resourceDictionary == null)
            {
                resource = null;
                return false;
            }

            return resourceDictionary.TryGetValue(key, out resource);
        }

        public static bool TrySetStyle(VisualElement cpt, string stylename)
        {
            // A missing key and a resource of another type both return false and leave the current
            // Style untouched.
            if (GetResource(cpt, stylename) is Style style)
            {
                cpt.Style = style;
                return true;
            }
            return false;
        }
    }
}

/*
 * Finds the nearest element of type T, starting with the element itself and walking up through
 * Parent. It returns null at the top of the tree or when an element is its own parent.
 */
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Extensions.Elements
{
    public static class ElementsExtension
    {
        public static T GetFirstParentElementOfType<T>(this Element element) where T : class
        {
            if (element is T)
            {
                return element as T;
            }

            if (element.Parent == null || element.Parent == element)
            {
                return null;
            }

            return GetFirstParentElementOfType<T>(element.Parent);
        }
    }
}

using System.Linq;
using Xamarin.Forms;
namespace SeldeTo.Core.XamarinForms
{
    /// <summary>
    /// Helpers that copy style values onto a layout directly where the style alone does not bring
    /// them across.
    /// </summary>
    public static class FormsPatchUtils
    {
        /// <summary>
        /// Padding.
        /// </summary>
        /// <param name="view">View.</param>
        public static void PatchStylePaddingBug(Layout view)
        {
            // Padding must be call before style, style can be assign in constructor...
            var setter = FindSetterWithName(view.Style, Layout.PaddingProperty.PropertyName);
            if (setter != null)
            {
                // Padding found in the style or a base style is set directly on the layout; with
                // no padding setter the current padding stays as it is.
                view.Padding = (Thickness)setter.Value;
            }
        }

        private static Setter FindSetterWithName(Style style, string propertyName)
        {
            if (style == null)
            {
                return null;
            }

            // A setter on the style itself wins over one in a BasedOn style.
            if (style.Setters.Any(s => s.Property.PropertyName == propertyName))
            {
                return style.Setters.First(s => s.Property.PropertyName == propertyName);
            }

            // Otherwise, get the style it's based on and search that
            return FindSetterWithName(style.BasedOn, propertyName);
        }
    }
}

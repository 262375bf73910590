using Xamarin.Forms;
namespace SeldeTo.Core.XamarinForms.Extensions
{
    /// <summary>
    /// Extension methods for Xamarin.Forms layouts.
    /// </summary>
    public static class XFViewExtensions
    {
        /// <summary>
        /// Applies the style to the layout and restores the padding
        /// defined by the style.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="style"></param>
        public static void ApplyStyle(this Layout view, Style style)
        {
            // A null style is ignored, so the current style and padding stay unchanged.
            if (style != null)
            {
                view.Style = style;
                // Must run after the style is assigned, since the padding is read from view.Style.
                FormsPatchUtils.PatchStylePaddingBug(view);
            }
        }
    }
}

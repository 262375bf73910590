using Xamarin.Forms;

namespace SeldeTo.Core.Component
{
    /// <summary>
    /// Fluent helpers for building layouts in code.
    /// </summary>
    public static class StackLayoutExtensions
    {
        /// <summary>
        /// Appends the views in order and returns the same layout, so it can be assigned where it
        /// is built.
        /// </summary>
        public static StackLayout AddChildren(this StackLayout layout, params View[] children)
        {
            foreach (var child in children)
            {
                layout.Children.Add(child);
            }
            return layout;
        }
    }
}

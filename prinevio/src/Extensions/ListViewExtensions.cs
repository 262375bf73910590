using System;

using NormeZo.Commons.Core;
using NormeZo.CrossDevice;
using Xamarin.Forms;

namespace prinevio.Sources.Extensions
{
    /// <summary>
    /// Represents the extensions for <see cref="ListView"/> class.
    /// </summary>
    public static class ListViewExtensions
    {
        /// <summary>
        /// Setups the header.
        /// </summary>
        /// <param name="listView">The <see cref="ListView"/>.</param>
        /// <param name="binding">The <see cref="Binding"/> to update the <see cref="ListView"/> <c>Header</c>.</param>
        /// <param name="headerIos7">The <see cref="Layout"/> header for IOs 7.</param>
        /// <typeparam name="T">The type of a template.</typeparam>
        public static void SetupHeaderForCompatibility<T>(this ListView listView, Binding binding, StackLayout headerIos7) where T : View, new()
        {
            // A null parse result takes the else branch, so an unreadable version gets the native
            // header path.
            var cpf = VersionNumber.Parse(CrossDeviceService.DeviceInfo.GetVersion());
            var versionIos7 = VersionNumber.Parse("8.0.0");
            // Versions below 8.0.0 get an inline layout header; for example "7.1.2" compares lower
            // and uses it.
            if (cpf != null && cpf.CompareTo(versionIos7) < 0)
            {
                // The header is cleared before adding, so repeated calls keep one template
                // instance instead of stacking.
                headerIos7.Children.Clear();
                headerIos7.Children.Add(new T());

                headerIos7.IsVisible = true;
            }
            else
            {
                // On newer versions the standalone layout is hidden, so the header shows only
                // once, through the list's own header.
                headerIos7.IsVisible = false;

                listView.SetBinding(ListView.HeaderProperty, binding);
                listView.HeaderTemplate = new DataTemplate(typeof(T));
            }
        }
    }
}

/*
 * Android-specific attached property UsesElevationShadow for the library's UIContentView. It is
 * exposed both as static Get/Set methods and as fluent extensions on the Android platform
 * configuration. The property is registered against Views.ContentViews.UIContentView rather than
 * this static class. It has no change handler, so setting it only stores the value.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using NormeZo.UIComponents.Views.ContentViews;

namespace NormeZo.UIComponents.PlatformConfiguration.AndroidSpecific
{
    public static class UIContentView
    {
        #region UsesElevationShadow

        /// <summary>
        /// Bindable property for attached property <c>UsesElevationShadow</c> for BindableObject (in this case ContentViews) this value is used to setup the native view property UsesElevationShadow
        /// <see cref="Component"/>.
        /// </summary>
        /// <remarks>Android only</remarks>
        public static readonly BindableProperty UsesElevationShadowProperty = BindableProperty.CreateAttached(
            "UsesElevationShadow",
            typeof(bool),
            typeof(Views.ContentViews.UIContentView),
            false,
            defaultValueCreator: null,
            validateValue: null,
            propertyChanged: null);

        public static bool GetUsesElevationShadow(BindableObject element)
        {
            return (bool)element.GetValue(UsesElevationShadowProperty);
        }

        public static void SetUsesElevationShadow(BindableObject element, bool value)
        {
            element.SetValue(UsesElevationShadowProperty, value);
        }

        /// <summary>
        /// Reads the value stored on the configured element, which is false unless it has been set.
        /// </summary>
        public static bool UsesElevationShadow(this IPlatformElementConfiguration<Android, Views.ContentViews.UIContentView> config)
        {
            return GetUsesElevationShadow(config.Element);
        }

        /// <summary>
        /// Returns the same config so that platform-specific calls can be chained.
        /// </summary>
        public static IPlatformElementConfiguration<Android, Views.ContentViews.UIContentView> SetUsesElevationShadow(this IPlatformElementConfiguration<Android, Views.ContentViews.UIContentView> config, bool value)
        {
            SetUsesElevationShadow(config.Element, value);
            return config;
        }
        #endregion
    }
}

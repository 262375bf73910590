using Xamarin.Forms;

namespace prinevio.Sources.Extensions.Types
{
    /// <summary>
    /// Extension for Style
    /// </summary>
    public static class StyleExtensions
    {
        /// <summary>
        /// Find the setter that corresponds to a BindableProperty
        /// </summary>
        /// <param name="style">Style</param>
        /// <param name="bindableProperty">BindableProperty</param>
        /// <returns>The Setter</returns>
        public static Setter FindSetter(this Style style, BindableProperty bindableProperty)
        {
            if (style != null)
            {
                // Setters on the style itself take priority over those inherited through BasedOn.
                foreach (var setter in style.Setters)
                {
                    if (setter.Property == bindableProperty)
                    {
                        return setter;
                    }
                }

                if (style.BasedOn != null)
                {
                    return FindSetter(style.BasedOn, bindableProperty);
                }
            }

            // Null style, or no matching setter anywhere in the chain.
            return null;
        }

        /// <summary>
        /// Retrieve the value of the setter
        /// </summary>
        /// <param name="style">Style</param>
        /// <param name="bindableProperty">BindableProperty</param>
        /// <param name="defaultValue">Value returned when no setter is found</param>
        /// <returns>The setter's value or the default value</returns>
        public static object GetPropertyValueOrDefault(this Style style, BindableProperty bindableProperty, object defaultValue = null)
        {
            var setter = FindSetter(style, bindableProperty);
            if (setter != null)
            {
                return setter.Value;
            }
            return defaultValue;
        }

        /// <summary>
        /// Change the setter's value
        /// </summary>
        /// <param name="style">Style</param>
        /// <param name="bindableProperty">BindableProperty</param>
        /// <param name="newValue">New value</param>
        /// <returns>new Value</returns>
        public static object SetPropertyValue(this Style style, BindableProperty bindableProperty, object newValue)
        {
            var setter = FindSetter(style, bindableProperty);
            if (setter != null)
            {
                // When the setter is found on a BasedOn style, that shared base style is the one
                // changed.
                setter.Value = newValue;
            }
            // Null when no setter exists. The style is then left unchanged.
            return setter?.Value;
        }
    }
}

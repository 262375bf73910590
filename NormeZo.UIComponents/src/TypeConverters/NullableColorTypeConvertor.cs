using System;
using Xamarin.Forms;

namespace NormeZo.UIComponents.TypeConverters
{
    /// <summary>
    /// This is a helper to allow the use of color with value nullable like :
    /// <VisualElement|SubClass TextColor="{x:Null}" BorderColor="#333333" />
    /// Of course, this replaces the BindableProperty cast of type Color, by a property of type Color.
    ///
    /// Source : https://github.com/xamarin/Xamarin.Forms/issues/1873#issuecomment-343845356
    /// </summary>
    public class NullableColorTypeConvertor : TypeConverter
    {
        /// <summary>
        /// Non-empty strings are delegated to the standard color converter.
        /// </summary>
        private readonly ColorTypeConverter _innerConverter = new ColorTypeConverter();

        public override bool CanConvertFrom(Type sourceType) => sourceType == typeof(Color?);

        public override object ConvertFromInvariantString(string value)
        {
            // Null or empty text yields null, so XAML can leave a nullable Color unset.
            if (string.IsNullOrEmpty(value))
                return null;
            return _innerConverter.ConvertFromInvariantString(value);
        }
    }
}

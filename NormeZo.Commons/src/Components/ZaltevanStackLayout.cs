/*
 * Extends StackLayout with bindable settings for a border (width, radius, color and which corners
 * are rounded), a multi-touch flag and accessibility options. Each property is a one-way bindable
 * property whose wrapper only calls GetValue and SetValue. None of them registers a change
 * callback, so the class stores these values without acting on them itself.
 */
using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    public class ZaltevanStackLayout : StackLayout
    {
        /// <summary>
        /// Defaults are written with the declared return type because BindableProperty.Create
        /// rejects a default value of another type. For example, a plain int 0 for a double
        /// property would throw when this static field initializes.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create("BorderWidth", typeof(double), typeof(ZaltevanStackLayout), (double)0.0, BindingMode.OneWay);
        public static readonly BindableProperty BorderRadiusProperty = BindableProperty.Create("BorderRadius", typeof(double), typeof(ZaltevanStackLayout), (double)0.0, BindingMode.OneWay);
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create("BorderColor", typeof(Color), typeof(ZaltevanStackLayout), Color.Transparent, BindingMode.OneWay);
        /// <summary>
        /// The default is built once, when the static fields initialize. If BorderRadiusPosition is
        /// a reference type, every layout that never sets this property shares that one instance.
        /// </summary>
        public static readonly BindableProperty BorderRadiusPositionProperty = BindableProperty.Create("BorderRadiusPosition", typeof(BorderRadiusPosition), typeof(ZaltevanStackLayout), new BorderRadiusPosition(true), BindingMode.OneWay);
        /// <summary>
        /// Multi-touch and accessibility inclusion both default to true, so a layout has to opt out
        /// of them rather than opt in.
        /// </summary>
        public static readonly BindableProperty MultiTouchEnabledProperty = BindableProperty.Create("MultiTouchEnabled", typeof(bool), typeof(ZaltevanStackLayout), (bool)true, BindingMode.OneWay);
        public static readonly BindableProperty IsInAccessibleTreeProperty = BindableProperty.Create("IsInAccessibleTree", typeof(bool), typeof(ZaltevanStackLayout), (bool)true, BindingMode.OneWay);
        /// <summary>
        /// The default is string.Empty rather than null, so the getter returns a non-null string
        /// unless null is set explicitly.
        /// </summary>
        public static readonly BindableProperty AccessibilityNameProperty = BindableProperty.Create("AccessibilityName", typeof(string), typeof(ZaltevanStackLayout), string.Empty, BindingMode.OneWay);


        public bool IsInAccessibleTree
        {
            get { return (bool)GetValue(IsInAccessibleTreeProperty); }
            set { SetValue(IsInAccessibleTreeProperty, value); }
        }

        public string AccessibilityName
        {
            get { return (string)GetValue(AccessibilityNameProperty); }
            set { SetValue(AccessibilityNameProperty, value); }
        }

        public double BorderWidth
        {
            get { return (double)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }
        public double BorderRadius
        {
            get { return (double)GetValue(BorderRadiusProperty); }
            set { SetValue(BorderRadiusProperty, value); }
        }

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        public BorderRadiusPosition BorderRadiusPosition
        {
            get { return (BorderRadiusPosition)GetValue(BorderRadiusPositionProperty); }
            set { SetValue(BorderRadiusPositionProperty, value); }
        }

        public bool MultiTouchEnabled
        {
            get { return (bool)GetValue(MultiTouchEnabledProperty); }
            set { SetValue(MultiTouchEnabledProperty, value); }
        }
    }      
}

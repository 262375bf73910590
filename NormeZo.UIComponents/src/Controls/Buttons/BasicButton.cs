/*
 * Declares a Forms Button subclass that stores its per-state colours, underline flag and
 * accessibility name as bindable properties with no logic of their own. Each setter only calls
 * SetValue, and the platform renderer reads the values back to draw the button. Button already has
 * TextColor, BackgroundColor and BorderColor, and these properties add the pressed and disabled
 * variants beside them.
 */
using Xamarin.Forms;

namespace NormeZo.UIComponents.Controls.Buttons
{
    /// <summary>
    /// Forms button with a colour set per state (normal, pressed, disabled) for text, background
    /// and border, an underline option and a name read by screen readers. The platform renderer
    /// draws the states; a pressed or disabled colour left at Default follows the normal one.
    /// </summary>
    public class BasicButton : Button
    {
        #region Bindable Properties

        /// <summary>
        /// Every colour property starts at Color.Default. A new default must be a Color, because
        /// BindableProperty.Create rejects a default value of another type.
        /// </summary>
        public static readonly BindableProperty PressedTextColorProperty = BindableProperty.Create(nameof(PressedTextColor), typeof(Color), typeof(BasicButton), Color.Default);
        public static readonly BindableProperty DisabledTextColorProperty = BindableProperty.Create(nameof(DisabledTextColor), typeof(Color), typeof(BasicButton), Color.Default);
        public static readonly BindableProperty PressedBackgroundColorProperty = BindableProperty.Create(nameof(PressedBackgroundColor), typeof(Color), typeof(BasicButton), Color.Default);
        public static readonly BindableProperty DisabledBackgroundColorProperty = BindableProperty.Create(nameof(DisabledBackgroundColor), typeof(Color), typeof(BasicButton), Color.Default);
        public static readonly BindableProperty PressedBorderColorProperty = BindableProperty.Create(nameof(PressedBorderColor), typeof(Color), typeof(BasicButton), Color.Default);
        public static readonly BindableProperty DisabledBorderColorProperty = BindableProperty.Create(nameof(DisabledBorderColor), typeof(Color), typeof(BasicButton), Color.Default);
        /// <summary>
        /// None of these properties has a propertyChanged callback, so a change does nothing in
        /// this class beyond the PropertyChanged event that SetValue raises.
        /// </summary>
        public static readonly BindableProperty TextUnderlinedProperty = BindableProperty.Create(nameof(TextUnderlined), typeof(bool), typeof(BasicButton), false);
        public static readonly BindableProperty AccessibilityNameProperty = BindableProperty.Create(nameof(AccessibilityName), typeof(string), typeof(BasicButton), null);

        #endregion

        #region Properties

        /// <summary>
        /// Each getter casts GetValue's object to the declared type. When changing a property, keep
        /// the cast, the typeof in Create and the property type the same.
        /// </summary>
        public Color PressedTextColor
        {
            get => (Color)GetValue(PressedTextColorProperty);
            set => SetValue(PressedTextColorProperty, value);
        }

        public Color DisabledTextColor
        {
            get => (Color)GetValue(DisabledTextColorProperty);
            set => SetValue(DisabledTextColorProperty, value);
        }

        public Color PressedBackgroundColor
        {
            get => (Color)GetValue(PressedBackgroundColorProperty);
            set => SetValue(PressedBackgroundColorProperty, value);
        }

        public Color DisabledBackgroundColor
        {
            get => (Color)GetValue(DisabledBackgroundColorProperty);
            set => SetValue(DisabledBackgroundColorProperty, value);
        }

        public Color PressedBorderColor
        {
            get => (Color)GetValue(PressedBorderColorProperty);
            set => SetValue(PressedBorderColorProperty, value);
        }

        public Color DisabledBorderColor
        {
            get => (Color)GetValue(DisabledBorderColorProperty);
            set => SetValue(DisabledBorderColorProperty, value);
        }

        public bool TextUnderlined
        {
            get => (bool)GetValue(TextUnderlinedProperty);
            set => SetValue(TextUnderlinedProperty, value);
        }

        /// <summary>
        /// Announced instead of Text when set.
        /// </summary>
        public string AccessibilityName
        {
            // Null until set. An empty string is stored as given and is not turned into null.
            get => (string)GetValue(AccessibilityNameProperty);
            set => SetValue(AccessibilityNameProperty, value);
        }

        #endregion
    }
}

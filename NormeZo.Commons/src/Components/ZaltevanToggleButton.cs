/*
 * Turns a button into a two-state toggle whose background color, text color and font family follow
 * a boolean Toggle value. A click flips Toggle through onClicked. Assigning Toggle stores the
 * value and raises ButtonToggled. Each style property, Toggle included, calls UpdateProperties
 * when its value changes, so the look matches the state it was last set to. AccessibilityName is
 * handled separately by UpdateAccessibility and never touches the appearance.
 */
using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    public class ZaltevanToggleButton : ZaltevanButton
    {
        /// <summary>
        /// Raised with the new value after it has been stored, so handlers see the updated style;
        /// it is not raised for values pushed straight into ToggleProperty by a binding or
        /// SetValue.
        /// </summary>
        public event ButtonToggled ButtonToggled;

        public ZaltevanToggleButton()
        {
            // Clicks flip the state. UpdateProperties is called here because property-changed
            // callbacks do not run for default values, so without this call the deactivated style
            // would not be applied until something changed.
            Clicked += onClicked;
            UpdateProperties();
        }

        /// <summary>
        /// Each style property reapplies the whole state through UpdateProperties when its value
        /// changes. For example, setting ActivatedTextColor while Toggle is true recolors the text
        /// at once, but while Toggle is false it only shows on the next switch to true.
        /// </summary>
        public static readonly BindableProperty ActivatedBackGroundColorProperty =
            BindableProperty.Create(
                "ActivatedBackGroundColor",
                typeof(Color),
                typeof(ZaltevanToggleButton),
                defaultBindingMode: BindingMode.OneWay,
                defaultValue: default(Color),
                propertyChanged:
                    (bindable, oldValue, newValue) => ((ZaltevanToggleButton) bindable).UpdateProperties());

        public static readonly BindableProperty ActivatedTextColorProperty =
            BindableProperty.Create(
                "ActivatedTextColor",
                typeof(Color),
                typeof(ZaltevanToggleButton),
                defaultBindingMode: BindingMode.OneWay,
                defaultValue: default(Color),
                propertyChanged:
                    (bindable, oldValue, newValue) => ((ZaltevanToggleButton) bindable).UpdateProperties());

        /// <summary>
        /// A null font family, the default, means this state keeps whatever FontFamily the button
        /// already has rather than clearing it.
        /// </summary>
        public static readonly BindableProperty ActivatedFontFamilyProperty =
            BindableProperty.Create(
                "ActivatedFontFamily",
                typeof(string),
                typeof(ZaltevanToggleButton),
                defaultBindingMode: BindingMode.OneWay,
                defaultValue: null,
                propertyChanged:
                    (bindable, oldValue, newValue) => ((ZaltevanToggleButton) bindable).UpdateProperties());
        
        //Disactivated properties
        
        public static readonly BindableProperty DisactivatedBackGroundColorProperty =
            BindableProperty.Create(
                "DisactivatedBackGroundColor",
                typeof(Color),
                typeof(ZaltevanToggleButton),
                defaultBindingMode: BindingMode.OneWay,
                defaultValue: default(Color),
                propertyChanged:
                    (bindable, oldValue, newValue) => ((ZaltevanToggleButton) bindable).UpdateProperties());

        public static readonly BindableProperty DisactivatedTextColorProperty =
            BindableProperty.Create(
                "DisactivatedTextColor",
                typeof(Color),
                typeof(ZaltevanToggleButton),
                defaultBindingMode: BindingMode.OneWay,
                defaultValue: default(Color),
                propertyChanged:
                    (bindable, oldValue, newValue) => ((ZaltevanToggleButton) bindable).UpdateProperties());

        public static readonly BindableProperty DisactivatedFontFamilyProperty =
            BindableProperty.Create(
                "DisactivatedFontFamily",
                typeof(string),
                typeof(ZaltevanToggleButton),
                defaultBindingMode: BindingMode.OneWay,
                defaultValue: null,
                propertyChanged:
                    (bindable, oldValue, newValue) => ((ZaltevanToggleButton) bindable).UpdateProperties());
        
        // ToggleProperty
        public static readonly BindableProperty ToggleProperty =
            BindableProperty.Create(
                "Toggle",
                typeof(bool),
                typeof(ZaltevanToggleButton),
                defaultBindingMode: BindingMode.OneWay,
                defaultValue: false,
                propertyChanged:
                    (bindable, oldValue, newValue) => ((ZaltevanToggleButton) bindable).UpdateProperties());
        
        /// <summary>
        /// The new name goes straight to UpdateAccessibility instead of UpdateProperties, so
        /// changing it leaves colors and fonts alone.
        /// </summary>
        public static readonly BindableProperty AccessibilityNameProperty =
            BindableProperty.Create(
                "AccessibilityName",
                typeof(string),
                typeof(ZaltevanToggleButton),
                defaultBindingMode: BindingMode.OneWay,
                defaultValue: null,
                propertyChanged: (bindable, oldValue, newValue) =>
                    ((ZaltevanToggleButton) bindable).UpdateAccessibility((string) newValue));
        
        // Properties
        
        // Activated Properties
        public Color ActivatedBackGroundColor
        {
            get => (Color)GetValue(ActivatedBackGroundColorProperty);
            set => SetValue(ActivatedBackGroundColorProperty, value);
        }

        public Color ActivatedTextColor
        {
            get => (Color)GetValue(ActivatedTextColorProperty);
            set => SetValue(ActivatedTextColorProperty, value);
        }

        public string ActivatedFontFamily {
            get => (string)GetValue(ActivatedFontFamilyProperty);
            set => SetValue(ActivatedFontFamilyProperty, value);
        }
        
        // Disactivated Properties
        
        public Color DisactivatedBackGroundColor
        {
            get => (Color) GetValue(DisactivatedBackGroundColorProperty);
            set => SetValue(DisactivatedBackGroundColorProperty, value);
        }

        public Color DisactivatedTextColor
        {
            get => (Color) GetValue(DisactivatedTextColorProperty);
            set => SetValue(DisactivatedTextColorProperty, value);
        }

        public string DisactivatedFontFamily {
            get => (string) GetValue(DisactivatedFontFamilyProperty);
            set => SetValue(DisactivatedFontFamilyProperty, value);
        }
        
        public bool Toggle
        {
            get => (bool) GetValue(ToggleProperty);
            set
            {
                // SetValue runs the propertyChanged callback, and so UpdateProperties, only when
                // the value differs, but the event on the next line is raised on every assignment,
                // even one that repeats the current value.
                SetValue(ToggleProperty, value);
                ButtonToggled?.Invoke(value);
            }
        }

        public string AccessibilityName
        {
            get => (string)GetValue(AccessibilityNameProperty);
            set => SetValue(AccessibilityNameProperty, value);
        }
        
        private void UpdateAccessibility(string accessibilityName)
        {
            // A null, empty or whitespace name takes the button out of the accessibility tree; any
            // other name puts it in and exposes it as the accessible name.
            AutomationProperties.SetIsInAccessibleTree(this, !string.IsNullOrWhiteSpace(accessibilityName));
            AutomationProperties.SetName(this, accessibilityName);
        }
        
        public void onClicked(object sender, System.EventArgs args)
        {
            // Goes through the Toggle setter, so each click both restyles the button and raises
            // ButtonToggled with the flipped value.
            Toggle = !Toggle;
        }

        /// <summary>
        /// Copies the style set that matches Toggle onto the inherited BackgroundColor, TextColor
        /// and FontFamily. Colors are copied whatever their value, while a null font family leaves
        /// the current font in place.
        /// </summary>
        internal void UpdateProperties()
        {
            if (Toggle)
            {
                BackgroundColor = ActivatedBackGroundColor;
                TextColor = ActivatedTextColor;
                // Example: with ActivatedFontFamily "Bold" and DisactivatedFontFamily null,
                // switching on sets "Bold" and switching off keeps "Bold", because the deactivated
                // branch falls back to the current FontFamily.
                FontFamily = ActivatedFontFamily != null ? ActivatedFontFamily : FontFamily;
            }
            else
            {
                BackgroundColor = DisactivatedBackGroundColor;
                TextColor = DisactivatedTextColor;
                FontFamily = DisactivatedFontFamily != null ? DisactivatedFontFamily : FontFamily;
            }
        }
    }
}

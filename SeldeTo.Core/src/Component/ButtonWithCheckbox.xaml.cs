/*
 * Gives a native button a two-state look. The bindable Checked flag selects, for each of five
 * visual aspects, either a checked or an unchecked value and copies it onto the matching inherited
 * button property. Each aspect has its own pair of bindable properties, and a change to either one
 * of a pair refreshes only that aspect. A change of Checked refreshes all five through
 * UpdateButtonState. The constructor runs the same refresh once so the first render already
 * reflects the current state.
 */
using System.ComponentModel;
using NormeZo.Commons.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SeldeTo.Core.Component
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ButtonWithCheckbox : ZaltevanNativeButton
    {

        /// <summary>
        /// All five aspects depend on this flag, so a change re-applies every one of them. The
        /// callback runs only when the stored value really changes, so setting true twice
        /// re-applies nothing the second time.
        /// </summary>
        public static readonly BindableProperty CheckedProperty = BindableProperty.Create(
            "Checked",
            typeof(bool),
            typeof(ButtonWithCheckbox),
            default(bool),
            propertyChanged: (bindable, oldValue, newValue) => ((ButtonWithCheckbox)bindable).UpdateButtonState());

        /// <summary>
        /// Both background defaults are white, so toggling Checked shows no background change until
        /// a caller sets one of the pair. The text, border and pressed-background pairs below
        /// likewise default to equal values.
        /// </summary>
        public static readonly BindableProperty CheckedBackgroundColorProperty = BindableProperty.Create(
            "CheckedBackgroundColor",
            typeof(Color),
            typeof(ButtonWithCheckbox),
            defaultValue: Color.White,
            propertyChanged: (bindable, oldValue, newValue) => ((ButtonWithCheckbox)bindable).UpdateBackgroundColor());

        public static readonly BindableProperty UncheckedBackgroundColorProperty = BindableProperty.Create(
            "UncheckedBackgroundColor",
            typeof(Color),
            typeof(ButtonWithCheckbox),
            defaultValue: Color.White,
            propertyChanged: (bindable, oldValue, newValue) => ((ButtonWithCheckbox)bindable).UpdateBackgroundColor());

        /// <summary>
        /// Both icons default to null, so a state whose icon is never set writes null into
        /// NormalIconSource.
        /// </summary>
        public static readonly BindableProperty CheckedIconSourceProperty = BindableProperty.Create(
            "CheckedIconSource",
            typeof(ImageSource),
            typeof(ButtonWithCheckbox),
            defaultValue: null,
            propertyChanged: (bindable, oldValue, newValue) => ((ButtonWithCheckbox)bindable).UpdateIconSource());

        public static readonly BindableProperty UncheckedIconSourceProperty = BindableProperty.Create(
            "UncheckedIconSource",
            typeof(ImageSource),
            typeof(ButtonWithCheckbox),
            defaultValue: null,
            propertyChanged: (bindable, oldValue, newValue) => ((ButtonWithCheckbox)bindable).UpdateIconSource());

        /// <summary>
        /// This pair feeds both NormalTextColor and PressedTextColor in UpdateTextColor.
        /// </summary>
        public static readonly BindableProperty CheckedTextColorProperty = BindableProperty.Create(
            "CheckedTextColor",
            typeof(Color),
            typeof(ButtonWithCheckbox),
            defaultValue: Color.Black,
            propertyChanged: (bindable, oldValue, newValue) => ((ButtonWithCheckbox)bindable).UpdateTextColor());

        public static readonly BindableProperty UncheckedTextColorProperty = BindableProperty.Create(
            "UncheckedTextColor",
            typeof(Color),
            typeof(ButtonWithCheckbox),
            defaultValue: Color.Black,
            propertyChanged: (bindable, oldValue, newValue) => ((ButtonWithCheckbox)bindable).UpdateTextColor());

        /// <summary>
        /// Both border defaults are transparent, so no border change is visible until one of the
        /// pair is set.
        /// </summary>
        public static readonly BindableProperty CheckedBorderColorProperty = BindableProperty.Create(
            "CheckedBorderColor",
            typeof(Color),
            typeof(ButtonWithCheckbox),
            defaultValue: Color.Transparent,
            propertyChanged: (bindable, oldValue, newValue) => ((ButtonWithCheckbox)bindable).UpdateBorderColor());

        public static readonly BindableProperty UncheckedBorderColorProperty = BindableProperty.Create(
            "UncheckedBorderColor",
            typeof(Color),
            typeof(ButtonWithCheckbox),
            defaultValue: Color.Transparent,
            propertyChanged: (bindable, oldValue, newValue) => ((ButtonWithCheckbox)bindable).UpdateBorderColor());

        /// <summary>
        /// Pressed backgrounds default to transparent in both states, as distinct from the white
        /// normal background.
        /// </summary>
        public static readonly BindableProperty CheckedPressedBackgroundColorProperty = BindableProperty.Create(
            "CheckedPressedBackgroundColor",
            typeof(Color),
            typeof(ButtonWithCheckbox),
            defaultValue: Color.Transparent,
            propertyChanged: (bindable, oldValue, newValue) => ((ButtonWithCheckbox)bindable).UpdatePressedBackgroundColor());

        public static readonly BindableProperty UncheckedPressedBackgroundColorProperty = BindableProperty.Create(
            "UncheckedPressedBackgroundColor",
            typeof(Color),
            typeof(ButtonWithCheckbox),
            defaultValue: Color.Transparent,
            propertyChanged: (bindable, oldValue, newValue) => ((ButtonWithCheckbox)bindable).UpdatePressedBackgroundColor());

        /// <summary>
        /// Callbacks do not fire for values left at their defaults, so the explicit refresh below
        /// is what first pushes the unchecked values onto the inherited properties.
        /// </summary>
        public ButtonWithCheckbox()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so the selected values overwrite any the markup
            // set on the same inherited properties. For example, a new button has Checked false,
            // so BackgroundColor becomes UncheckedBackgroundColor, which is white by default.
            UpdateButtonState();
        }

        public bool Checked
        {
            get { return (bool)GetValue(CheckedProperty); }
            set { SetValue(CheckedProperty, value); }
        }

        public Color CheckedBackgroundColor
        {
            get { return (Color)GetValue(CheckedBackgroundColorProperty); }
            set { SetValue(CheckedBackgroundColorProperty, value); }
        }

        public Color UncheckedBackgroundColor
        {
            get { return (Color)GetValue(UncheckedBackgroundColorProperty); }
            set { SetValue(UncheckedBackgroundColorProperty, value); }
        }

        public ImageSource CheckedIconSource
        {
            get { return (ImageSource)GetValue(CheckedIconSourceProperty); }
            set { SetValue(CheckedIconSourceProperty, value); }
        }

        public ImageSource UncheckedIconSource
        {
            get { return (ImageSource)GetValue(UncheckedIconSourceProperty); }
            set { SetValue(UncheckedIconSourceProperty, value); }
        }
        
        public Color CheckedTextColor
        {
            get { return (Color)GetValue(CheckedTextColorProperty); }
            set { SetValue(CheckedTextColorProperty, value); }
        }

        public Color UncheckedTextColor
        {
            get { return (Color)GetValue(UncheckedTextColorProperty); }
            set { SetValue(UncheckedTextColorProperty, value); }
        }

        public Color CheckedBorderColor
        {
            get { return (Color)GetValue(CheckedBorderColorProperty); }
            set { SetValue(CheckedBorderColorProperty, value); }
        }

        public Color UncheckedBorderColor
        {
            get { return (Color)GetValue(UncheckedBorderColorProperty); }
            set { SetValue(UncheckedBorderColorProperty, value); }
        }

        public Color CheckedPressedBackgroundColor
        {
            get { return (Color)GetValue(CheckedPressedBackgroundColorProperty); }
            set { SetValue(CheckedPressedBackgroundColorProperty, value); }
        }

        public Color UncheckedPressedBackgroundColor
        {
            get { return (Color)GetValue(UncheckedPressedBackgroundColorProperty); }
            set { SetValue(UncheckedPressedBackgroundColorProperty, value); }
        }

        /// <summary>
        /// Each step writes a different inherited property from its own pair, so the order of the
        /// calls does not affect the result.
        /// </summary>
        private void UpdateButtonState()
        {
            UpdateIconSource();
            UpdateBackgroundColor();
            UpdateTextColor();
            UpdateBorderColor();
            UpdatePressedBackgroundColor();
        }

        /// <summary>
        /// With Checked true and only UncheckedIconSource set, the icon becomes null, because the
        /// checked value is used even when it is unset.
        /// </summary>
        private void UpdateIconSource()
        {
            NormalIconSource = Checked ? CheckedIconSource : UncheckedIconSource;
        }

        private void UpdateBackgroundColor()
        {
            BackgroundColor = Checked ? CheckedBackgroundColor : UncheckedBackgroundColor;
        }

        private void UpdateTextColor()
        {
            // Normal and pressed text get the same color, so pressing the button does not change
            // the text color within either state. For example, with Checked true and
            // CheckedTextColor red, both become red.
            NormalTextColor = Checked ? CheckedTextColor : UncheckedTextColor;
            PressedTextColor = Checked ? CheckedTextColor : UncheckedTextColor;
        }

        private void UpdateBorderColor()
        {
            // The border follows the state only, and pressing does not change it.
            BorderColor = Checked ? CheckedBorderColor : UncheckedBorderColor;
        }

        private void UpdatePressedBackgroundColor()
        {
            // Only the pressed look varies here. The normal background comes from
            // UpdateBackgroundColor, so the two pairs can be styled independently.
            PressedBackgroundColor = Checked ? CheckedPressedBackgroundColor : UncheckedPressedBackgroundColor;
        }

    }
}

/*
 * A two-button bar laid out as a grid that exposes each button's text, command, style, enabled
 * state and accessibility as bindable properties of the bar itself. Every property is a one-way
 * pass-through: its callback copies the incoming value onto leftButton or rightButton. These are
 * the fields that InitializeComponent creates. The bar keeps no state of its own beyond the stored
 * property values, so each button shows whatever was last set through the bar.
 */
namespace prinevio.Sources.Pages.Component
{
    using System.Windows.Input;
    using NormeZo.Commons.Components;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using static prinevio.Sources.Pages.Constants.StylesConstants;

    public partial class DoubleButtonsBar : Grid
    {
        public DoubleButtonsBar()
        {
            // Must stay first, because it creates leftButton and rightButton; any property set
            // before it would reach null fields inside the callbacks.
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// The name is a string literal, not nameof, so renaming RightButtonIsAccessible means
        /// changing this text too, or the stored property and its wrapper stop matching.
        /// </summary>
        public static readonly BindableProperty RightButtonIsAccessibleProperty =
            BindableProperty.Create(
                propertyName: "RightButtonIsAccessible",
                returnType: typeof(bool),
                declaringType: typeof(DoubleButtonsBar),
                defaultValue: true,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    ((DoubleButtonsBar)bindable).rightButton.IsInAccessibleTree = (bool)newValue;
                });

        public bool RightButtonIsAccessible
        {
            get => (bool)this.GetValue(RightButtonIsAccessibleProperty);
            set => this.SetValue(RightButtonIsAccessibleProperty, value);
        }

        /// <summary>
        /// Counterpart of RightButtonIsAccessible for leftButton, also using a propertyChanged
        /// callback that runs after the value is stored.
        /// </summary>
        public static readonly BindableProperty LeftButtonIsAccessibleProperty =
            BindableProperty.Create(
                propertyName: "LeftButtonIsAccessible",
                returnType: typeof(bool),
                declaringType: typeof(DoubleButtonsBar),
                defaultValue: true,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    ((DoubleButtonsBar)bindable).leftButton.IsInAccessibleTree = (bool)newValue;
                });

        public bool LeftButtonIsAccessible
        {
            get => (bool)this.GetValue(LeftButtonIsAccessibleProperty);
            set => this.SetValue(LeftButtonIsAccessibleProperty, value);
        }

        /// <summary>
        /// Unlike the accessibility pair, this and the properties below use propertyChanging, which
        /// runs before the value is stored. The callback is still handed newValue, so the button
        /// gets the value being set, though GetValue inside the callback would still return the old
        /// one.
        /// </summary>
        public static readonly BindableProperty RightButtonCommandParameterProperty =
            BindableProperty.Create(
                propertyName: "RightButtonCommandParameter",
                returnType: typeof(object),
                declaringType: typeof(DoubleButtonsBar),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    ((DoubleButtonsBar)bindable).rightButton.CommandParameter = newValue;
                });

        /// <summary>
        /// Replacing the command rewires rightButton immediately; setting null leaves the button
        /// with no command.
        /// </summary>
        public static readonly BindableProperty RightButtonCommandProperty =
            BindableProperty.Create(
                propertyName: "RightButtonCommand",
                returnType: typeof(ICommand),
                declaringType: typeof(DoubleButtonsBar),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    ((DoubleButtonsBar)bindable).rightButton.Command = (ICommand)newValue;
                });

        /// <summary>
        /// Setting this in code goes through SetValue, so it fires the same callback as a binding
        /// would.
        /// </summary>
        public ICommand RightButtonCommand
        {
            get => (ICommand)GetValue(RightButtonCommandProperty);
            set => SetValue(RightButtonCommandProperty, value);
        }

        public object RightButtonCommandParameter
        {
            get => GetValue(RightButtonCommandParameterProperty);
            set => SetValue(RightButtonCommandParameterProperty, value);
        }

        /// <summary>
        /// Defaults to true. The callbacks fire only when a different value is set, so writing true
        /// to a bar that still holds the default does nothing to the button.
        /// </summary>
        public static readonly BindableProperty RightButtonIsEnabledProperty =
            BindableProperty.Create(
                propertyName: "RightButtonIsEnabled",
                returnType: typeof(bool),
                declaringType: typeof(DoubleButtonsBar),
                defaultValue: true,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    ((DoubleButtonsBar)bindable).rightButton.IsEnabled = (bool)newValue;
                });

        public bool RightButtonIsEnabled
        {
            get => (bool)this.GetValue(RightButtonIsEnabledProperty);
            set => this.SetValue(RightButtonIsEnabledProperty, value);
        }


        /// <summary>
        /// GREEN_BUTTON comes from StylesConstants and is only the stored default; a style is
        /// copied onto rightButton when a different one is set.
        /// </summary>
        public static readonly BindableProperty RightButtonStyleProperty =
            BindableProperty.Create(
                propertyName: "RightButtonStyle",
                returnType: typeof(Style),
                declaringType: typeof(DoubleButtonsBar),
                defaultValue: GREEN_BUTTON,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    ((DoubleButtonsBar)bindable).rightButton.Style = (Style)newValue;
                });

        public Style RightButtonStyle
        {
            get => (Style)GetValue(RightButtonStyleProperty);
            set => SetValue(RightButtonStyleProperty, value);
        }

        /// <summary>
        /// The text is copied as given, so a null clears the label on rightButton.
        /// </summary>
        public static readonly BindableProperty RightButtonTextProperty =
            BindableProperty.Create(
                propertyName: "RightButtonText",
                returnType: typeof(string),
                declaringType: typeof(DoubleButtonsBar),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    ((DoubleButtonsBar)bindable).rightButton.Text = (string)newValue;
                });

        public string RightButtonText
        {
            get => (string)GetValue(RightButtonTextProperty);
            set => SetValue(RightButtonTextProperty, value);
        }


        /// <summary>
        /// Mirrors RightButtonCommand for leftButton, replacing its command as soon as the value
        /// changes.
        /// </summary>
        public static readonly BindableProperty LeftButtonCommandProperty =
            BindableProperty.Create(
                propertyName: "LeftButtonCommand",
                returnType: typeof(ICommand),
                declaringType: typeof(DoubleButtonsBar),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    ((DoubleButtonsBar)bindable).leftButton.Command = (ICommand)newValue;
                });

        public ICommand LeftButtonCommand
        {
            get => (ICommand)this.GetValue(LeftButtonCommandProperty);
            set => this.SetValue(LeftButtonCommandProperty, value);
        }

        /// <summary>
        /// Same copy-through as RightButtonText, aimed at leftButton.
        /// </summary>
        public static readonly BindableProperty LeftButtonTextProperty =
            BindableProperty.Create(
                propertyName: "LeftButtonText",
                returnType: typeof(string),
                declaringType: typeof(DoubleButtonsBar),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    ((DoubleButtonsBar)bindable).leftButton.Text = (string)newValue;
                });

        public string LeftButtonText
        {
            get => (string)this.GetValue(LeftButtonTextProperty);
            set => this.SetValue(LeftButtonTextProperty, value);
        }

        /// <summary>
        /// WHITE_BUTTON is the left counterpart of the right button's GREEN_BUTTON default. Setting
        /// a style replaces the button's whole Style object rather than merging individual setters.
        /// </summary>
        public static readonly BindableProperty LeftButtonStyleProperty =
            BindableProperty.Create(
                propertyName: "LeftButtonStyle",
                returnType: typeof(Style),
                declaringType: typeof(DoubleButtonsBar),
                defaultValue: WHITE_BUTTON,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    ((DoubleButtonsBar)bindable).leftButton.Style = (Style)newValue;
                });

        public Style LeftButtonStyle
        {
            get => (Style)this.GetValue(LeftButtonStyleProperty);
            set => this.SetValue(LeftButtonStyleProperty, value);
        }

        /// <summary>
        /// Toggles leftButton.IsEnabled directly and does not touch LeftButtonIsAccessible, so a
        /// disabled button can still be in the accessibility tree.
        /// </summary>
        public static readonly BindableProperty LeftButtonIsEnabledProperty =
            BindableProperty.Create(
                propertyName: "LeftButtonIsEnabled",
                returnType: typeof(bool),
                declaringType: typeof(DoubleButtonsBar),
                defaultValue: true,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanging: (bindable, oldValue, newValue) =>
                {
                    ((DoubleButtonsBar)bindable).leftButton.IsEnabled = (bool)newValue;
                });

        public bool LeftButtonIsEnabled
        {
            get => (bool)this.GetValue(LeftButtonIsEnabledProperty);
            set => this.SetValue(LeftButtonIsEnabledProperty, value);
        }

        #endregion
    }
}

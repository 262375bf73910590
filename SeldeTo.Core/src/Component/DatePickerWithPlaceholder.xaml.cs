/*
 * Wraps a Xamarin.Forms DatePicker so that it shows a placeholder label and an icon until the user
 * taps, and shows the picker and a clear button afterwards. Each bindable property forwards its
 * value in a change callback to one of the child views created by InitializeComponent. The bool
 * IsDateDefined is the single state that decides which children are visible. Tapping sets it to
 * true, and the clear button sets it to false. Disabled and HorizontalTextAlignment adjust
 * enabling, background and grid layout on top of that state.
 */
namespace SeldeTo.Core.Component
{
    using System;
    using NormeZo.Commons.Components;
    using NormeZo.CrossDevice;
    using NormeZo.UIComponents.Views.ContentViews;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DatePickerWithPlaceholder : TouchableContentView
    {
        /// <summary>
        /// Width of the icon column on the right. In Center alignment, LeftColumn mirrors this
        /// width so the content sits between two equal columns. For example, setting 60 while
        /// centered gives both columns 60; while Start or End is used, LeftColumn stays 0. Like
        /// every callback here, this one only runs when the value actually changes, so the default
        /// of 50 is not copied to the grid by this code.
        /// </summary>
        public static readonly BindableProperty IconContentWidthProperty =
            BindableProperty.Create(
                nameof(IconContentWidth),
                typeof(double),
                typeof(DatePickerWithPlaceholder),
                50d,
                BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var view = (DatePickerWithPlaceholder)bindable;
                    // The double converts implicitly to an absolute GridLength.
                    view.RightColumn.Width = (double)newValue;
                    // A non-zero left column means Center alignment is active, because Start and
                    // End force it to 0.
                    if (view.LeftColumn.Width.Value > 0)
                    {
                        view.LeftColumn.Width = view.RightColumn.Width;
                    }
                });

        /// <summary>
        /// Changing this rearranges the picker options, the left column width and the placeholder
        /// padding, as set out in HorizontalTextAlignmentChangedHandler.
        /// </summary>
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(
            nameof(HorizontalTextAlignment),
            typeof(TextAlignment),
            typeof(DatePickerWithPlaceholder),
            TextAlignment.Start,
            BindingMode.TwoWay,
            propertyChanged: HorizontalTextAlignmentChangedHandler);

        /// <summary>
        /// OneWayToSource by default, so a bound source receives whether the user has picked a
        /// date. Each change flips the visibility of the children and updates the accessibility
        /// name.
        /// </summary>
        public static readonly BindableProperty IsDateDefinedProperty = BindableProperty.Create(
            nameof(IsDateDefined),
            typeof(bool),
            typeof(DatePickerWithPlaceholder),
            false,
            defaultBindingMode: BindingMode.OneWayToSource,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).UpdateComponentsVisibility(); });

        /// <summary>
        /// Receives the picker's selected date through the binding set up in the constructor.
        /// Values flow outward only: assigning Date does not move the inner picker. After the clear
        /// button is used, Date keeps its last value, so callers should check IsDateDefined as
        /// well.
        /// </summary>
        public static readonly BindableProperty DateProperty = BindableProperty.Create(
            nameof(Date),
            typeof(DateTime),
            typeof(DatePickerWithPlaceholder),
            default(DateTime),
            defaultBindingMode: BindingMode.OneWayToSource);

        /// <summary>
        /// Forwarded to InnerDatePicker.MinimumDate. The default value is never pushed to the
        /// picker, because the callback only runs when the value changes.
        /// </summary>
        public static readonly BindableProperty MinimumDateProperty = BindableProperty.Create(
            nameof(MinimumDate),
            typeof(DateTime),
            typeof(DatePickerWithPlaceholder),
            default(DateTime),
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).InnerDatePicker.MinimumDate = (DateTime)newValue; });

        /// <summary>
        /// The Date* properties below style the inner picker's text, and each one is copied
        /// straight into the matching picker property.
        /// </summary>
        public static readonly BindableProperty DateTextColorProperty = BindableProperty.Create(
            nameof(DateTextColor),
            typeof(Color),
            typeof(DatePickerWithPlaceholder),
            Color.Black,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).InnerDatePicker.TextColor = (Color)newValue; });

        public static readonly BindableProperty DateFontSizeProperty = BindableProperty.Create(
            nameof(DateFontSize),
            typeof(double),
            typeof(DatePickerWithPlaceholder),
            15d,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).InnerDatePicker.FontSize = (double)newValue; });

        public static readonly BindableProperty DateFontFamilyProperty = BindableProperty.Create(
            nameof(DateFontFamily),
            typeof(string),
            typeof(DatePickerWithPlaceholder),
            string.Empty,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).InnerDatePicker.FontFamily = (string)newValue; });

        public static readonly BindableProperty DateFontAttributesProperty = BindableProperty.Create(
            nameof(DateFontAttributes),
            typeof(FontAttributes),
            typeof(DatePickerWithPlaceholder),
            FontAttributes.None,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).InnerDatePicker.FontAttributes = (FontAttributes)newValue; });

        /// <summary>
        /// Format string handed to DatePicker.Format. Because the callback only runs on a change,
        /// the default "dd/MM/yyyy" reaches the picker only if it was also set there or this
        /// property is changed.
        /// </summary>
        public static readonly BindableProperty DateFormatProperty = BindableProperty.Create(
            nameof(DateFormat),
            typeof(string),
            typeof(DatePickerWithPlaceholder),
            "dd/MM/yyyy",
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).InnerDatePicker.Format = (string)newValue; });

        /// <summary>
        /// Besides setting the label text, this refreshes AccessibilityName, which mirrors the
        /// placeholder while no date is defined.
        /// </summary>
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(
            nameof(Placeholder),
            typeof(string),
            typeof(DatePickerWithPlaceholder),
            string.Empty,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((DatePickerWithPlaceholder)bindable).PlaceholderLabel.Text = (string)newValue;
                ((DatePickerWithPlaceholder)bindable).UpdateAccessibility();
            });

        /// <summary>
        /// The Placeholder* properties style PlaceholderLabel.
        /// </summary>
        public static readonly BindableProperty PlaceholderFontFamilyProperty = BindableProperty.Create(
            nameof(PlaceholderFontFamily),
            typeof(string),
            typeof(DatePickerWithPlaceholder),
            string.Empty,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).PlaceholderLabel.FontFamily = (string)newValue; });

        public static readonly BindableProperty PlaceholderFontAttributesProperty = BindableProperty.Create(
            nameof(PlaceholderFontAttributes),
            typeof(FontAttributes),
            typeof(DatePickerWithPlaceholder),
            FontAttributes.None,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).PlaceholderLabel.FontAttributes = (FontAttributes)newValue; });

        public static readonly BindableProperty PlaceholderFontSizeProperty = BindableProperty.Create(
            nameof(PlaceholderFontSize),
            typeof(double),
            typeof(DatePickerWithPlaceholder),
            14d,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).PlaceholderLabel.FontSize = (double)newValue; });

        public static readonly BindableProperty PlaceholderTextColorProperty = BindableProperty.Create(
            nameof(PlaceholderTextColor),
            typeof(Color),
            typeof(DatePickerWithPlaceholder),
            Color.Gray,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).PlaceholderLabel.TextColor = (Color)newValue; });

        /// <summary>
        /// The Icon* properties configure IconImage, which is visible only while no date is
        /// defined. A width or height of -1 leaves the size request unset.
        /// </summary>
        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create(
            nameof(IconSource),
            typeof(ImageSource),
            typeof(DatePickerWithPlaceholder),
            default(ImageSource),
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).IconImage.Source = (ImageSource)newValue; });

        public static readonly BindableProperty IconWidthProperty = BindableProperty.Create(
            nameof(IconWidth),
            typeof(double),
            typeof(DatePickerWithPlaceholder),
            -1d,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).IconImage.WidthRequest = (double)newValue; });

        public static readonly BindableProperty IconHeightProperty = BindableProperty.Create(
            nameof(IconHeight),
            typeof(double),
            typeof(DatePickerWithPlaceholder),
            -1d,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).IconImage.HeightRequest = (double)newValue; });

        /// <summary>
        /// The ClearButton* properties configure the clear button, which is visible only when a
        /// date is defined and the control is not disabled.
        /// </summary>
        public static readonly BindableProperty ClearButtonIconSourceProperty = BindableProperty.Create(
            nameof(ClearButtonIconSource),
            typeof(ImageSource),
            typeof(DatePickerWithPlaceholder),
            default(ImageSource),
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).ClearButton.NormalIconSource = (ImageSource)newValue; });

        public static readonly BindableProperty ClearButtonIconWidthProperty = BindableProperty.Create(
            nameof(ClearButtonIconWidth),
            typeof(double),
            typeof(DatePickerWithPlaceholder),
            -1d,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).ClearButton.IconWidthRequest = (double)newValue; });

        public static readonly BindableProperty ClearButtonIconHeightProperty = BindableProperty.Create(
            nameof(ClearButtonIconHeight),
            typeof(double),
            typeof(DatePickerWithPlaceholder),
            -1d,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).ClearButton.IconHeightRequest = (double)newValue; });

        public static readonly BindableProperty ClearButtonWidthProperty = BindableProperty.Create(
            nameof(ClearButtonWidth),
            typeof(double),
            typeof(DatePickerWithPlaceholder),
            -1d,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).ClearButton.WidthRequest = (double)newValue; });

        public static readonly BindableProperty ClearButtonHeightProperty = BindableProperty.Create(
            nameof(ClearButtonHeight),
            typeof(double),
            typeof(DatePickerWithPlaceholder),
            -1d,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).ClearButton.HeightRequest = (double)newValue; });

        public static readonly BindableProperty ClearButtonAccessibilityNameProperty = BindableProperty.Create(
            nameof(ClearButtonAccessibilityName),
            typeof(string),
            typeof(DatePickerWithPlaceholder),
            default(string),
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).ClearButton.AccessibilityName = (string)newValue; });

        /// <summary>
        /// Toggling this runs DisabledEntry, which enables or disables the control and the picker,
        /// swaps the background and re-evaluates the clear button.
        /// </summary>
        public static readonly BindableProperty DisabledProperty = BindableProperty.Create(
            nameof(Disabled),
            typeof(bool),
            typeof(DatePickerWithPlaceholder),
            false,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((DatePickerWithPlaceholder)bindable).DisabledEntry(); });

        /// <summary>
        /// Only read inside DisabledEntry. Changing it while already disabled has no effect until
        /// Disabled is toggled again.
        /// </summary>
        public static readonly BindableProperty DisabledBackgroundColorProperty = BindableProperty.Create(
            nameof(DisabledBackgroundColor),
            typeof(Color),
            typeof(DatePickerWithPlaceholder),
            Color.FromHex("#F6F6F6"),
            BindingMode.TwoWay);

        /// <summary>
        /// Background color restored when Disabled goes back to false. It is captured once, at the
        /// end of the constructor.
        /// </summary>
        private Color _savedBackgroundColor;

        /// <summary>
        /// Builds the child views, wires the picker's date and focus to this control, and sets the
        /// initial visibility.
        /// </summary>
        public DatePickerWithPlaceholder()
        {
            InitializeComponent();

            // With this control as BindingContext, the path "Date" below resolves to this
            // control's Date property, not to an outer view model.
            InnerDatePicker.BindingContext = this;
            InnerDatePicker.SetBinding(DatePicker.DateProperty, path: "Date", mode: BindingMode.OneWayToSource);

            // A tap focuses the picker so it opens, and marks the date as defined, which swaps the
            // placeholder and icon for the picker and clear button.
            TouchUpCommand = new Command(
                obj =>
                {
                    MainThread.Invoke(
                        () =>
                        {
                            InnerDatePicker.Focus();
                        });
                    // Set after the focus call is handed to MainThread.Invoke. Setting it fires
                    // UpdateComponentsVisibility through the property callback.
                    IsDateDefined = true;
                });

            // Clearing only resets IsDateDefined, which brings the placeholder back. Unfocused is
            // raised with null arguments so listeners treat clearing like leaving the field, and
            // handlers must cope with a null FocusEventArgs.
            ClearButton.Command = new Command(
                obj =>
                {
                    IsDateDefined = false;
                    Unfocused.Invoke(this, null);
                });

            // Re-raises the picker's Unfocused with this control as the sender, so subscribers see
            // the wrapper rather than the inner picker.
            InnerDatePicker.Unfocused += (sender, e) => { Unfocused.Invoke(this, e); };

            // IsDateDefined starts false and its callback does not fire for the default. This
            // explicit call therefore sets the first state: placeholder and icon shown, picker and
            // clear button hidden.
            UpdateComponentsVisibility();

            // Taken after InitializeComponent, so a background set during component setup is kept.
            // A color assigned after construction is not remembered, and re-enabling restores this
            // one.
            _savedBackgroundColor = BackgroundColor;
        }

        /// <summary>
        /// Starts with an empty handler, so the Invoke calls above never run on a null delegate
        /// even with no subscribers.
        /// </summary>
        public event EventHandler<FocusEventArgs> Unfocused = (e, f) => { };

        public double IconContentWidth
        {
            get => (double)GetValue(IconContentWidthProperty);
            set => SetValue(IconContentWidthProperty, value);
        }

        public TextAlignment HorizontalTextAlignment
        {
            get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty);
            set => SetValue(HorizontalTextAlignmentProperty, value);
        }

        /// <summary>
        /// Last date chosen in the inner picker. See DateProperty for the one-way flow.
        /// </summary>
        public DateTime Date
        {
            get => (DateTime)GetValue(DateProperty);
            set => SetValue(DateProperty, value);
        }

        public DateTime MinimumDate
        {
            get => (DateTime)GetValue(MinimumDateProperty);
            set => SetValue(MinimumDateProperty, value);
        }

        public Color DateTextColor
        {
            get => (Color)GetValue(DateTextColorProperty);
            set => SetValue(DateTextColorProperty, value);
        }

        public double DateFontSize
        {
            get => (double)GetValue(DateFontSizeProperty);
            set => SetValue(DateFontSizeProperty, value);
        }

        public string DateFontFamily
        {
            get => (string)GetValue(DateFontFamilyProperty);
            set => SetValue(DateFontFamilyProperty, value);
        }

        public FontAttributes DateFontAttributes
        {
            get => (FontAttributes)GetValue(DateFontAttributesProperty);
            set => SetValue(DateFontAttributesProperty, value);
        }

        public string DateFormat
        {
            get => (string)GetValue(DateFormatProperty);
            set => SetValue(DateFormatProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public string PlaceholderFontFamily
        {
            get => (string)GetValue(PlaceholderFontFamilyProperty);
            set => SetValue(PlaceholderFontFamilyProperty, value);
        }

        public FontAttributes PlaceholderFontAttributes
        {
            get => (FontAttributes)GetValue(PlaceholderFontAttributesProperty);
            set => SetValue(PlaceholderFontAttributesProperty, value);
        }

        public double PlaceholderFontSize
        {
            get => (double)GetValue(PlaceholderFontSizeProperty);
            set => SetValue(PlaceholderFontSizeProperty, value);
        }

        public Color PlaceholderTextColor
        {
            get => (Color)GetValue(PlaceholderTextColorProperty);
            set => SetValue(PlaceholderTextColorProperty, value);
        }

        public ImageSource IconSource
        {
            get => (ImageSource)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        public double IconWidth
        {
            get => (double)GetValue(IconWidthProperty);
            set => SetValue(IconWidthProperty, value);
        }

        public double IconHeight
        {
            get => (double)GetValue(IconHeightProperty);
            set => SetValue(IconHeightProperty, value);
        }

        public ImageSource ClearButtonIconSource
        {
            get => (ImageSource)GetValue(ClearButtonIconSourceProperty);
            set => SetValue(ClearButtonIconSourceProperty, value);
        }

        public double ClearButtonIconWidth
        {
            get => (double)GetValue(ClearButtonIconWidthProperty);
            set => SetValue(ClearButtonIconWidthProperty, value);
        }

        public double ClearButtonIconHeight
        {
            get => (double)GetValue(ClearButtonIconHeightProperty);
            set => SetValue(ClearButtonIconHeightProperty, value);
        }

        public double ClearButtonWidth
        {
            get => (double)GetValue(ClearButtonWidthProperty);
            set => SetValue(ClearButtonWidthProperty, value);
        }

        public double ClearButtonHeight
        {
            get => (double)GetValue(ClearButtonHeightProperty);
            set => SetValue(ClearButtonHeightProperty, value);
        }

        /// <summary>
        /// True once the user has tapped the control, and false after the clear button is used.
        /// </summary>
        public bool IsDateDefined
        {
            get => (bool)GetValue(IsDateDefinedProperty);
            set => SetValue(IsDateDefinedProperty, value);
        }

        public string ClearButtonAccessibilityName
        {
            get => (string)GetValue(ClearButtonAccessibilityNameProperty);
            set => SetValue(ClearButtonAccessibilityNameProperty, value);
        }

        /// <summary>
        /// When true, the control and the picker are disabled and DisabledBackgroundColor is shown.
        /// </summary>
        public bool Disabled
        {
            get => (bool)GetValue(DisabledProperty);
            set => SetValue(DisabledProperty, value);
        }

        public Color DisabledBackgroundColor
        {
            get => (Color)GetValue(DisabledBackgroundColorProperty);
            set => SetValue(DisabledBackgroundColorProperty, value);
        }

        /// <summary>
        /// Applies the alignment to the placeholder label and lays out the picker to match. Values
        /// other than Start, Center and End only update the label.
        /// </summary>
        private static void HorizontalTextAlignmentChangedHandler(BindableObject bindable, object oldValue, object newValue)
        {
            var newStatut = (TextAlignment)newValue;

            var view = (DatePickerWithPlaceholder)bindable;
            view.PlaceholderLabel.HorizontalTextAlignment = newStatut;

            switch (newStatut)
            {
                // Center makes both grid columns the same width so the picker is centered across
                // the whole control, not just the space left of the icon.
                case TextAlignment.Center:
                    view.InnerDatePicker.HorizontalOptions = LayoutOptions.Center;
                    // Copies the current RightColumn width. A later IconContentWidth change keeps
                    // the two columns in step through its own callback.
                    view.LeftColumn.Width = view.RightColumn.Width;
                    view.PlaceholderContent.Padding = new Thickness(0);
                    break;
                // Start lets the picker fill the row and indents the placeholder by 8 units on the
                // left, with no left column.
                case TextAlignment.Start:
                    view.InnerDatePicker.HorizontalOptions = LayoutOptions.Fill;
                    view.LeftColumn.Width = 0;
                    view.PlaceholderContent.Padding = new Thickness(8, 0, 0, 0);
                    break;
                // End pushes the picker to the right edge, with no left column and no placeholder
                // padding.
                case TextAlignment.End:
                    view.InnerDatePicker.HorizontalOptions = LayoutOptions.End;
                    view.LeftColumn.Width = 0;
                    view.PlaceholderContent.Padding = new Thickness(0);
                    break;
            }
        }

        /// <summary>
        /// Keeps two states that exclude each other: picker plus clear button, or placeholder plus
        /// icon. Exactly one of InnerDatePicker and PlaceholderLabel is visible at any time.
        /// </summary>
        private void UpdateComponentsVisibility()
        {
            InnerDatePicker.IsVisible = IsDateDefined;
            PlaceholderLabel.IsVisible = !IsDateDefined;
            // The clear button also requires the control not to be disabled. DisabledEntry repeats
            // this same rule, so both places must change together.
            ClearButton.IsVisible = IsDateDefined && !Disabled;
            IconImage.IsVisible = !IsDateDefined;
            // Visibility changes also change which text should be announced, so the accessibility
            // name is refreshed here.
            UpdateAccessibility();
        }

        /// <summary>
        /// When no date is defined, the control announces the placeholder text. Once a date is
        /// defined, its own name is emptied, leaving the visible picker as the content.
        /// </summary>
        private void UpdateAccessibility()
        {
            AccessibilityName = IsDateDefined
                                ? string.Empty
                                : PlaceholderLabel.Text;
        }

        /// <summary>
        /// Runs on every Disabled change. It applies the enabled state to both the wrapper and the
        /// inner picker, so neither a tap nor direct picker focus can change the date while
        /// disabled.
        /// </summary>
        private void DisabledEntry()
        {
            IsEnabled = !Disabled;
            InnerDatePicker.IsEnabled = !Disabled;
            // Switches between the disabled color and the color saved at construction. Other
            // BackgroundColor assignments made while disabled are overwritten when re-enabling.
            BackgroundColor = Disabled
                              ? DisabledBackgroundColor
                              : _savedBackgroundColor;
            // Re-evaluated here because UpdateComponentsVisibility only runs on IsDateDefined
            // changes. A defined date that becomes disabled hides the clear button, and enabling
            // again shows it.
            ClearButton.IsVisible = IsDateDefined && !Disabled;
        }
    }
}

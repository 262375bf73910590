/*
 * A tappable row that shows a text label, a leading icon, a trailing arrow image and a separator
 * line, all elements named in its XAML. Each bindable property copies its new value straight onto
 * one of those elements from a propertyChanging callback, so no bindings inside the markup are
 * needed. The constructor loads the XAML first, sets the plain and pressed background colors, then
 * applies the current Text and ButtonPadding once, because no change callback fires for a property
 * still at its default.
 */
using System;
using NormeZo.UIComponents.Views.ContentViews;
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Information
{
    public partial class ButtonWithIconAndArrow : ClickableContentView
    {
        /// <summary>
        /// Assigned once in the constructor; later writes to BackgroundColor or PressedColor
        /// override them.
        /// </summary>
        private static readonly Color DEFAULT_BACKGROUND_COLOR = Color.White;
        private static readonly Color DEFAULT_PRESSED_BACKGROUND_COLOR = Color.FromHex("#EEEEEE");

        /// <summary>
        /// propertyChanging runs before the stored value is replaced, so the callback must pass
        /// newValue; reading Text there would still return the old string.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(ButtonWithIconAndArrow), null,
                                    BindingMode.TwoWay, null, propertyChanging: (bindable, oldValue, newValue) => ((ButtonWithIconAndArrow)bindable).UpdateTextAndAccessibility((string)newValue));

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// The new Style replaces the label's style as a whole.
        /// </summary>
        public static readonly BindableProperty TextStyleProperty =
            BindableProperty.Create(nameof(TextStyle), typeof(Style), typeof(ButtonWithIconAndArrow), null,
                                     BindingMode.TwoWay, null, propertyChanging: (bindable, oldValue, newValue) => ((ButtonWithIconAndArrow)bindable).TextLabel.Style = (Style)newValue);

        public Style TextStyle
        {
            get => (Style)GetValue(TextStyleProperty);
            set => SetValue(TextStyleProperty, value);
        }

        public static readonly BindableProperty IconSourceProperty =
            BindableProperty.Create(nameof(IconSource), typeof(ImageSource), typeof(ButtonWithIconAndArrow), null,
                                     BindingMode.TwoWay, null, propertyChanging: (bindable, oldValue, newValue) => ((ButtonWithIconAndArrow)bindable).IconImage.Source = (ImageSource)newValue);

        public ImageSource IconSource
        {
            get => (ImageSource)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        /// <summary>
        /// Like IconSource, but targets the trailing ArrowImage.
        /// </summary>
        public static readonly BindableProperty ArrowIconSourceProperty =
            BindableProperty.Create(nameof(ArrowIconSource), typeof(ImageSource), typeof(ButtonWithIconAndArrow), null,
                                     BindingMode.TwoWay, null, propertyChanging: (bindable, oldValue, newValue) => ((ButtonWithIconAndArrow)bindable).ArrowImage.Source = (ImageSource)newValue);

        public ImageSource ArrowIconSource
        {
            get => (ImageSource)GetValue(ArrowIconSourceProperty);
            set => SetValue(ArrowIconSourceProperty, value);
        }

        /// <summary>
        /// Defaults to true, but the constructor does not push this default onto Separator, unlike
        /// Text and ButtonPadding.
        /// </summary>
        public static readonly BindableProperty IsSeparatorVisibleProperty =
            BindableProperty.Create(nameof(IsSeparatorVisible), typeof(bool), typeof(ButtonWithIconAndArrow), true,
                                     BindingMode.TwoWay, null, propertyChanging: (bindable, oldValue, newValue) => ((ButtonWithIconAndArrow)bindable).Separator.IsVisible = (bool)newValue);

        public bool IsSeparatorVisible
        {
            get => (bool)GetValue(IsSeparatorVisibleProperty);
            set => SetValue(IsSeparatorVisibleProperty, value);
        }

        public static readonly BindableProperty SeparatorColorProperty =
            BindableProperty.Create(nameof(SeparatorColor), typeof(Color), typeof(ButtonWithIconAndArrow), default(Color),
                                     BindingMode.TwoWay, null, propertyChanging: (bindable, oldValue, newValue) => ((ButtonWithIconAndArrow)bindable).Separator.Color = (Color)newValue);

        public Color SeparatorColor
        {
            get => (Color)GetValue(SeparatorColorProperty);
            set => SetValue(SeparatorColorProperty, value);
        }

        /// <summary>
        /// Despite the name, the value becomes the separator's Margin, not a padding.
        /// </summary>
        public static readonly BindableProperty SeparatorPaddingProperty =
            BindableProperty.Create(nameof(SeparatorPadding), typeof(Thickness), typeof(ButtonWithIconAndArrow), default(Thickness),
                                     BindingMode.TwoWay, null, propertyChanging: (bindable, oldValue, newValue) => ((ButtonWithIconAndArrow)bindable).Separator.Margin = (Thickness)newValue);

        public Thickness SeparatorPadding
        {
            get => (Thickness)GetValue(SeparatorPaddingProperty);
            set => SetValue(SeparatorPaddingProperty, value);
        }

        /// <summary>
        /// Defaults to 15 on every side; the constructor applies it to ContentLayout.Padding, and
        /// later changes reach it through UpdateContentPadding.
        /// </summary>
        public static readonly BindableProperty ButtonPaddingProperty =
            BindableProperty.Create(nameof(ButtonPadding), typeof(Thickness), typeof(ButtonWithIconAndArrow), new Thickness(15),
                                     BindingMode.TwoWay, null, propertyChanging: (bindable, oldValue, newValue) => ((ButtonWithIconAndArrow)bindable).UpdateContentPadding((Thickness)newValue));

        public Thickness ButtonPadding
        {
            get => (Thickness)GetValue(ButtonPaddingProperty);
            set => SetValue(ButtonPaddingProperty, value);
        }


        public ButtonWithIconAndArrow()
        {
            // Must run before anything else, because the helpers below and every callback
            // dereference TextLabel, ContentLayout and the other named elements it creates.
            InitializeComponent();

            BackgroundColor = DEFAULT_BACKGROUND_COLOR;
            PressedColor    = DEFAULT_PRESSED_BACKGROUND_COLOR;

            // Pushes the current values once: for a fresh instance Text is still null and
            // ButtonPadding is 15 on all sides.
            UpdateTextAndAccessibility(Text);
            UpdateContentPadding(ButtonPadding);
        }

        /// <summary>
        /// Keeps the visible label and the accessibility name equal; a null text clears both.
        /// </summary>
        void UpdateTextAndAccessibility(String text)
        {
            TextLabel.Text        = text;
            AccessibilityName = text;
        }

        void UpdateContentPadding(Thickness padding)
            => ContentLayout.Padding = padding;
	}
}

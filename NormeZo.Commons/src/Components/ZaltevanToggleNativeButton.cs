/*
 * Builds a two-state button from two ZaltevanNativeButton children that share one rectangle and
 * swap visibility as Selected changes. Settings inherited from ZaltevanNativeButtonProperties
 * reach the children through OnPropertyChanged. The Selected* bindable properties instead write
 * straight into the selected child from their own change callbacks. Clicks from either child go to
 * HandleOnButtonClicked, which is subscribed only while the control has a parent and flips
 * Selected when AutoSwitchOnClick is on. Every change of Selected reruns the visibility and
 * accessibility updates, so screen readers only see the child that is shown.
 */
using System;
using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    /// <summary>
    /// Composite toggle made of two stacked ZaltevanNativeButton children laid out over the same
    /// rectangle; only one is visible at a time, so Selected picks which look is shown and which
    /// one receives taps.
    /// </summary>
    public class ZaltevanToggleNativeButton : ZaltevanNativeButtonProperties
    {
        #region Bindable Properties

        /// <summary>
        /// TwoWay, so a toggle caused by a click flows back to a bound source. It has no change
        /// callback; OnPropertyChanged reacts to it instead.
        /// </summary>
        public static readonly BindableProperty SelectedProperty = 
            BindableProperty.Create(
                nameof(Selected),
                typeof(bool),
                typeof(ZaltevanToggleNativeButton),
                false,
                BindingMode.TwoWay);

        /// <summary>
        /// Defaults to true. When false, clicks leave Selected unchanged, and the owner or a
        /// binding must set it.
        /// </summary>
        public static readonly BindableProperty AutoSwitchOnClickProperty = 
            BindableProperty.Create(
                nameof(AutoSwitchOnClick),
                typeof(bool),
                typeof(ZaltevanToggleNativeButton),
                true,
                BindingMode.OneWay);

        /// <summary>
        /// Applied to both children rather than to this container, through OnPropertyChanged.
        /// </summary>
        public static readonly BindableProperty ButtonPaddingProperty = 
            BindableProperty.Create(
                nameof(ButtonPadding),
                typeof(Thickness),
                typeof(ZaltevanToggleNativeButton),
                new Thickness(),
                BindingMode.OneWay);

        public static readonly BindableProperty ButtonMarginProperty = 
            BindableProperty.Create(
                nameof(ButtonMargin),
                typeof(Thickness),
                typeof(ZaltevanToggleNativeButton),
                new Thickness(),
                BindingMode.OneWay);

        /// <summary>
        /// Has no callback of its own; OnPropertyChanged copies it to the normal child only.
        /// </summary>
        public static readonly BindableProperty NormalBackgroundColorProperty = 
            BindableProperty.Create(
                nameof(NormalBackgroundColor),
                typeof(Color),
                typeof(ZaltevanToggleNativeButton),
                default(Color),
                BindingMode.OneWay);

        /// <summary>
        /// The callback writes straight to the selected child. It runs only when the value actually
        /// changes, so the child keeps its own default colour until this is set.
        /// </summary>
        public static readonly BindableProperty SelectedBackgroundColorProperty = 
            BindableProperty.Create(
                nameof(SelectedBackgroundColor),
                typeof(Color),
                typeof(ZaltevanToggleNativeButton),
                default(Color),
                BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var button = (ZaltevanToggleNativeButton) bindable;
                    var color = (Color) newValue;

                    button._selectedButton.BackgroundColor = color;
                });

        /// <summary>
        /// Feeds only the selected child's pressed look. The inherited PressedBackgroundColor
        /// covers the normal child.
        /// </summary>
        public static readonly BindableProperty SelectedPressedBackgroundColorProperty = 
            BindableProperty.Create(
                nameof(SelectedPressedBackgroundColor),
                typeof(Color),
                typeof(ZaltevanToggleNativeButton),
                default(Color),
                BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var button = (ZaltevanToggleNativeButton) bindable;
                    var color = (Color) newValue;

                    button._selectedButton.PressedBackgroundColor = color;
                });

        /// <summary>
        /// Text colour for the selected child only. The inherited NormalTextColor is copied to the
        /// normal child alone.
        /// </summary>
        public static readonly BindableProperty SelectedNormalTextColorProperty = 
            BindableProperty.Create(
                nameof(SelectedNormalTextColor),
                typeof(Color),
                typeof(ZaltevanToggleNativeButton),
                default(Color),
                BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var button = (ZaltevanToggleNativeButton) bindable;
                    var color = (Color) newValue;

                    button._selectedButton.NormalTextColor = color;
                });

        /// <summary>
        /// Pressed text colour for the selected child. Its counterpart for the normal child is the
        /// inherited PressedTextColor.
        /// </summary>
        public static readonly BindableProperty SelectedPressedTextColorProperty = 
            BindableProperty.Create(
                nameof(SelectedPressedTextColor),
                typeof(Color),
                typeof(ZaltevanToggleNativeButton),
                default(Color),
                BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var button = (ZaltevanToggleNativeButton) bindable;
                    var color = (Color) newValue;

                    button._selectedButton.PressedTextColor = color;
                });

        /// <summary>
        /// Icon of the selected child. The inherited NormalIconSource reaches only the normal
        /// child, so each state can show its own icon.
        /// </summary>
        public static readonly BindableProperty SelectedNormalIconSourceProperty = 
            BindableProperty.Create(
                nameof(SelectedNormalIconSource),
                typeof(ImageSource),
                typeof(ZaltevanToggleNativeButton),
                default(ImageSource),
                BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var button = (ZaltevanToggleNativeButton) bindable;
                    var imageSource = (ImageSource) newValue;

                    button._selectedButton.NormalIconSource = imageSource;
                });

        /// <summary>
        /// Pressed icon for the selected child only.
        /// </summary>
        public static readonly BindableProperty SelectedPressedIconSourceProperty = 
            BindableProperty.Create(
                nameof(SelectedPressedIconSource),
                typeof(ImageSource),
                typeof(ZaltevanToggleNativeButton),
                default(ImageSource),
                BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var button = (ZaltevanToggleNativeButton) bindable;
                    var imageSource = (ImageSource) newValue;

                    button._selectedButton.PressedIconSource = imageSource;
                });

        #endregion

        /// <summary>
        /// Shown while Selected is false. Both children are created along with the field
        /// initialisers, so the property callbacks above always find them in place.
        /// </summary>
        private readonly ZaltevanNativeButton _normalButton = new ZaltevanNativeButton();
        /// <summary>
        /// Shown while Selected is true. It is added to Children second, so it sits on top of the
        /// normal child.
        /// </summary>
        private readonly ZaltevanNativeButton _selectedButton = new ZaltevanNativeButton();

        #region Bindable Properties

        public bool Selected
        {
            get => (bool) GetValue(SelectedProperty);
            set => SetValue(SelectedProperty, value);
        }

        public bool AutoSwitchOnClick
        {
            get => (bool) GetValue(AutoSwitchOnClickProperty);
            set => SetValue(AutoSwitchOnClickProperty, value);
        }

        public Thickness ButtonPadding
        {
            get => (Thickness) GetValue(ButtonPaddingProperty);
            set => SetValue(ButtonPaddingProperty, value);
        }

        public Thickness ButtonMargin
        {
            get => (Thickness) GetValue(ButtonMarginProperty);
            set => SetValue(ButtonMarginProperty, value);
        }

        public Color NormalBackgroundColor
        {
            get => (Color) GetValue(NormalBackgroundColorProperty);
            set => SetValue(NormalBackgroundColorProperty, value);
        }

        public Color SelectedBackgroundColor
        {
            get => (Color) GetValue(SelectedBackgroundColorProperty);
            set => SetValue(SelectedBackgroundColorProperty, value);
        }

        public Color SelectedPressedBackgroundColor
        {
            get => (Color) GetValue(SelectedPressedBackgroundColorProperty);
            set => SetValue(SelectedPressedBackgroundColorProperty, value);
        }

        public Color SelectedNormalTextColor
        {
            get => (Color) GetValue(SelectedNormalTextColorProperty);
            set => SetValue(SelectedNormalTextColorProperty, value);
        }

        public Color SelectedPressedTextColor
        {
            get => (Color) GetValue(SelectedPressedTextColorProperty);
            set => SetValue(SelectedPressedTextColorProperty, value);
        }

        public ImageSource SelectedNormalIconSource
        {
            get => (ImageSource) GetValue(SelectedNormalIconSourceProperty);
            set => SetValue(SelectedNormalIconSourceProperty, value);
        }

        public ImageSource SelectedPressedIconSource
        {
            get => (ImageSource) GetValue(SelectedPressedIconSourceProperty);
            set => SetValue(SelectedPressedIconSourceProperty, value);
        }

        #endregion

        /// <summary>
        /// Visibility is set before the children are added, so with the default Selected of false
        /// the selected child starts hidden.
        /// </summary>
        public ZaltevanToggleNativeButton()
        {
            UpdateButtonsVisibility();

            Children.Add(_normalButton);
            Children.Add(_selectedButton);
        }

        /// <summary>
        /// Tying the Clicked subscriptions to having a parent means a control taken out of the tree
        /// no longer toggles or keeps its children's handlers attached.
        /// </summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();

            if (Parent != null)
            {
                _normalButton.Clicked += HandleOnButtonClicked;
                _selectedButton.Clicked += HandleOnButtonClicked;
            }
            else
            {
                _normalButton.Clicked -= HandleOnButtonClicked;
                _selectedButton.Clicked -= HandleOnButtonClicked;
            }
        }

        /// <summary>
        /// Properties inherited from ZaltevanNativeButtonProperties are forwarded by hand to the two
        /// children; a new inherited property shows no effect until a branch is added here.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            // The base call runs first so that the bindable-property machinery finishes before the
            // values are copied to the children.
            base.OnPropertyChanged(propertyName);

            // A change notification with a null name refreshes the selected state.
            if (propertyName == null || propertyName.Equals(SelectedProperty.PropertyName))
            {
                // Visibility comes first, then accessibility, which reads Selected to decide which
                // child is exposed.
                UpdateButtonsVisibility();
                UpdateAccessibility();
            }
            else if (propertyName.Equals(IsEnabledProperty.PropertyName))
            {
                // Disabling the container disables both children, so neither one can raise a
                // click.
                _normalButton.IsEnabled = IsEnabled;
                _selectedButton.IsEnabled = IsEnabled;
            }
            else if (propertyName.Equals(HorizontalOptionsProperty.PropertyName))
            {
                // The layout options are copied for completeness. LayoutChildren still gives each
                // child the full rectangle.
                _normalButton.HorizontalOptions = HorizontalOptions;
                _selectedButton.HorizontalOptions = HorizontalOptions;
            }
            else if (propertyName.Equals(VerticalOptionsProperty.PropertyName))
            {
                _normalButton.VerticalOptions = VerticalOptions;
                _selectedButton.VerticalOptions = VerticalOptions;
            }
            else if (propertyName.Equals(WidthRequestProperty.PropertyName))
            {
                // Size requests are mirrored so the children measure the same as the container.
                _normalButton.WidthRequest = WidthRequest;
                _selectedButton.WidthRequest = WidthRequest;
            }
            else if (propertyName.Equals(HeightRequestProperty.PropertyName))
            {
                _normalButton.HeightRequest = HeightRequest;
                _selectedButton.HeightRequest = HeightRequest;
            }
            else if (propertyName.Equals(MinimumWidthRequestProperty.PropertyName))
            {
                _normalButton.MinimumWidthRequest = MinimumWidthRequest;
                _selectedButton.MinimumWidthRequest = MinimumWidthRequest;
            }
            else if (propertyName.Equals(MinimumHeightRequestProperty.PropertyName))
            {
                _normalButton.MinimumHeightRequest = MinimumHeightRequest;
                _selectedButton.MinimumHeightRequest = MinimumHeightRequest;
            }
            else if (propertyName.Equals(ButtonPaddingProperty.PropertyName))
            {
                // ButtonPadding, not the container's own Padding, becomes the children's padding.
                _normalButton.Padding = ButtonPadding;
                _selectedButton.Padding = ButtonPadding;
            }
            else if (propertyName.Equals(ButtonMarginProperty.PropertyName))
            {
                _normalButton.Margin = ButtonMargin;
                _selectedButton.Margin = ButtonMargin;
            }
            else if (propertyName.Equals(NormalBackgroundColorProperty.PropertyName))
            {
                // Only the normal child. The selected child's background comes from
                // SelectedBackgroundColor.
                _normalButton.BackgroundColor = NormalBackgroundColor;
            }
            else if (propertyName.Equals(PressedBackgroundColorProperty.PropertyName))
            {
                // Only the normal child; SelectedPressedBackgroundColor covers the selected one.
                _normalButton.PressedBackgroundColor = PressedBackgroundColor;
            }
            else if (propertyName.Equals(DisabledBackgroundColorProperty.PropertyName))
            {
                // Disabled styling goes to both children, so a disabled toggle looks the same in
                // either state.
                _normalButton.DisabledBackgroundColor = DisabledBackgroundColor;
                _selectedButton.DisabledBackgroundColor = DisabledBackgroundColor;
            }
            else if (propertyName.Equals(IconWidthRequestProperty.PropertyName))
            {
                // Icon sizing, padding and alignment are shared, so the icon keeps its place when
                // the state flips.
                _normalButton.IconWidthRequest = IconWidthRequest;
                _selectedButton.IconWidthRequest = IconWidthRequest;
            }
            else if (propertyName.Equals(IconHeightRequestProperty.PropertyName))
            {
                _normalButton.IconHeightRequest = IconHeightRequest;
                _selectedButton.IconHeightRequest = IconHeightRequest;
            }
            else if (propertyName.Equals(IconPaddingProperty.PropertyName))
            {
                _normalButton.IconPadding = IconPadding;
                _selectedButton.IconPadding = IconPadding;
            }
            else if (propertyName.Equals(IconAlignmentProperty.PropertyName))
            {
                _normalButton.IconAlignment = IconAlignment;
                _selectedButton.IconAlignment = IconAlignment;
            }
            else if (propertyName.Equals(NormalIconSourceProperty.PropertyName))
            {
                // Normal-state icons go to the normal child only; SelectedNormalIconSource and
                // SelectedPressedIconSource cover the other child.
                _normalButton.NormalIconSource = NormalIconSource;
            }
            else if (propertyName.Equals(PressedIconSourceProperty.PropertyName))
            {
                _normalButton.PressedIconSource = PressedIconSource;
            }
            else if (propertyName.Equals(DisabledIconSourceProperty.PropertyName))
            {
                // The disabled icon is shared by both states.
                _normalButton.DisabledIconSource = DisabledIconSource;
                _selectedButton.DisabledIconSource = DisabledIconSource;
            }
            else if (propertyName.Equals(FontFamilyProperty.PropertyName))
            {
                // Font settings are shared so the label does not shift when the state changes.
                _normalButton.FontFamily = FontFamily;
                _selectedButton.FontFamily = FontFamily;
            }
            else if (propertyName.Equals(FontSizeProperty.PropertyName))
            {
                _normalButton.FontSize = FontSize;
                _selectedButton.FontSize = FontSize;
            }
            else if (propertyName.Equals(FontAttributesProperty.PropertyName))
            {
                _normalButton.FontAttributes = FontAttributes;
                _selectedButton.FontAttributes = FontAttributes;
            }
            else if (propertyName.Equals(TextAlignmentProperty.PropertyName))
            {
                _normalButton.TextAlignment = TextAlignment;
                _selectedButton.TextAlignment = TextAlignment;
            }
            else if (propertyName.Equals(TextUnderlinedProperty.PropertyName))
            {
                _normalButton.TextUnderlined = TextUnderlined;
                _selectedButton.TextUnderlined = TextUnderlined;
            }
            else if (propertyName.Equals(NormalTextColorProperty.PropertyName))
            {
                // Only the normal child; SelectedNormalTextColor supplies the selected child's
                // colour.
                _normalButton.NormalTextColor = NormalTextColor;
            }
            else if (propertyName.Equals(PressedTextColorProperty.PropertyName))
            {
                _normalButton.PressedTextColor = PressedTextColor;
            }
            else if (propertyName.Equals(DisabledTextColorProperty.PropertyName))
            {
                // The disabled text colour is shared by both children.
                _normalButton.DisabledTextColor = DisabledTextColor;
                _selectedButton.DisabledTextColor = DisabledTextColor;
            }
            else if (propertyName.Equals(TextProperty.PropertyName))
            {
                // Both children show the same text. Accessibility is refreshed after this because
                // its name falls back to Text.
                _normalButton.Text = Text;
                _selectedButton.Text = Text;
                UpdateAccessibility();
            }
            else if (propertyName.Equals(BorderWidthProperty.PropertyName))
            {
                // Border width, radius and colours are shared by both children.
                _normalButton.BorderWidth = BorderWidth;
                _selectedButton.BorderWidth = BorderWidth;
            }
            else if (propertyName.Equals(BorderRadiusProperty.PropertyName))
            {
                _normalButton.BorderRadius = BorderRadius;
                _selectedButton.BorderRadius = BorderRadius;
            }
            else if (propertyName.Equals(BorderColorProperty.PropertyName))
            {
                _normalButton.BorderColor = BorderColor;
                _selectedButton.BorderColor = BorderColor;
            }
            else if (propertyName.Equals(PressedBorderColorProperty.PropertyName))
            {
                _normalButton.PressedBorderColor = PressedBorderColor;
                _selectedButton.PressedBorderColor = PressedBorderColor;
            }
            else if (propertyName.Equals(DisabledBorderColorProperty.PropertyName))
            {
                _normalButton.DisabledBorderColor = DisabledBorderColor;
                _selectedButton.DisabledBorderColor = DisabledBorderColor;
            }
            else if (propertyName.Equals(CommandProperty.PropertyName))
            {
                // Both children get the same Command, so whichever one is visible when tapped is
                // handed the same command.
                _normalButton.Command = Command;
                _selectedButton.Command = Command;
            }
            else if (propertyName.Equals(CommandParameterProperty.PropertyName))
            {
                // The parameter is mirrored along with Command so both children carry the same
                // pair.
                _normalButton.CommandParameter = CommandParameter;
                _selectedButton.CommandParameter = CommandParameter;
            }
            else if (propertyName.Equals(AccessibilityNameProperty.PropertyName))
            {
                // A new AccessibilityName changes the name the visible child announces.
                UpdateAccessibility();
            }
        }

        /// <summary>
        /// After the base layout, both children are given the full rectangle so they overlap
        /// exactly. For example, (0, 0, 200, 44) places each child at (0, 0, 200, 44).
        /// </summary>
        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            base.LayoutChildren(x, y, width, height);

            _normalButton.Layout(new Rectangle(x, y, width, height));
            _selectedButton.Layout(new Rectangle(x, y, width, height));
        }

        /// <summary>
        /// The name is AccessibilityName unless that is blank, in which case Text is used. With
        /// Text "Favoris" and Selected true, the selected child gets "Favoris sélectionné" and the
        /// normal child is left out of the accessible tree. When both are blank, neither child is
        /// in the tree.
        /// </summary>
        private void UpdateAccessibility()
        {
            string accessibilityName = string.IsNullOrWhiteSpace(AccessibilityName) ? Text : AccessibilityName;

            if (!string.IsNullOrWhiteSpace(accessibilityName))
            {
                if (Selected)
                {
                    // The hidden child's name is cleared and it is removed from the tree, so only
                    // one element is announced.
                    _normalButton.AccessibilityName = "";
                    _selectedButton.AccessibilityName = $"{accessibilityName} sélectionné";

                    AutomationProperties.SetIsInAccessibleTree(_normalButton, false);
                    AutomationProperties.SetIsInAccessibleTree(_selectedButton, true);
                }
                else
                {
                    _normalButton.AccessibilityName = accessibilityName;
                    _selectedButton.AccessibilityName = "";

                    AutomationProperties.SetIsInAccessibleTree(_normalButton, true);
                    AutomationProperties.SetIsInAccessibleTree(_selectedButton, false);
                }
            }
            else
            {
                // Without any usable name, both children are hidden from assistive technology
                // rather than announced unlabelled.
                AutomationProperties.SetIsInAccessibleTree(_normalButton, false);
                AutomationProperties.SetIsInAccessibleTree(_selectedButton, false);
            }
        }

        /// <summary>
        /// Exactly one child is visible at any time, based only on Selected.
        /// </summary>
        private void UpdateButtonsVisibility()
        {
            _normalButton.IsVisible = !Selected;
            _selectedButton.IsVisible = Selected;
        }

        /// <summary>
        /// Setting Selected here goes through SetValue, so OnPropertyChanged swaps the visible
        /// child and the TwoWay binding carries the new value back to its source.
        /// </summary>
        private void HandleOnButtonClicked()
        {
            if (AutoSwitchOnClick)
            {
                Selected = !Selected;
            }
        }
    }
}

/*
 * Abstract Forms layout that declares the bindable properties of a button (text, command,
 * accessibility, font, per-state colours, icon and border) and stores them only through GetValue
 * and SetValue. Of these, the ZaltevanNativeButton subclass reads Text by binding its Label to it,
 * and Command and CommandParameter in SendClicked. The other properties are plain values for
 * whatever draws the button. The one behaviour here is layout: every child gets the full rectangle
 * of the layout, so children stack on top of each other.
 */
using System.Windows.Input;
using NormeZo.Commons.Components.ZaltevanNativeButtons;
using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    /// <summary>
    /// The bindable properties of a native button (text, font, colours, icon and border for the
    /// normal, pressed and disabled states), shared by ZaltevanNativeButton and the composite
    /// buttons built on it. Children are laid out over the whole area.
    /// </summary>
    public abstract class ZaltevanNativeButtonProperties : Layout<View>
    {
        /// <summary>
        /// Null by default. ZaltevanNativeButton binds its Label's Text to this property, so a
        /// change shows in the label at once.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(ZaltevanNativeButtonProperties), null);

        /// <summary>
        /// ZaltevanNativeButton.SendClicked runs this only when the button is enabled and
        /// CanExecute(CommandParameter) returns true. A null Command is skipped, and Clicked is
        /// still raised.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ZaltevanNativeButtonProperties), null);

        /// <summary>
        /// Passed unchanged to both CanExecute and Execute; null is an allowed parameter.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(ZaltevanNativeButtonProperties), null);

        /// <summary>
        /// Null by default. Nothing in this class copies it to AutomationProperties or to any other
        /// Forms accessibility setting.
        /// </summary>
        public static readonly BindableProperty AccessibilityNameProperty =
            BindableProperty.Create(nameof(AccessibilityName), typeof(string), typeof(ZaltevanNativeButtonProperties), null);

        /// <summary>
        /// Defaults to true, unlike TextUnderlined, the other bool here, which defaults to false.
        /// </summary>
        public static readonly BindableProperty IsInAccessibleTreeProperty =
            BindableProperty.Create(nameof(IsInAccessibleTree), typeof(bool), typeof(ZaltevanNativeButtonProperties), true);

        /// <summary>
        /// Null leaves the font family unset.
        /// </summary>
        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(ZaltevanNativeButtonProperties), null);

        /// <summary>
        /// -1 marks an unset size, the same sentinel the icon size requests use.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(ZaltevanNativeButtonProperties), -1d);

        /// <summary>
        /// None gives regular text. FontAttributes is a flags enum, so Bold and Italic can be
        /// combined.
        /// </summary>
        public static readonly BindableProperty FontAttributesProperty =
            BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(ZaltevanNativeButtonProperties), FontAttributes.None);

        /// <summary>
        /// Defaults to Center, unlike a Forms Label, whose horizontal text alignment defaults to
        /// Start.
        /// </summary>
        public static readonly BindableProperty TextAlignmentProperty =
            BindableProperty.Create(nameof(TextAlignment), typeof(TextAlignment), typeof(ZaltevanNativeButtonProperties), TextAlignment.Center);

        public static readonly BindableProperty TextUnderlinedProperty =
            BindableProperty.Create(nameof(TextUnderlined), typeof(bool), typeof(ZaltevanNativeButtonProperties), false);

        /// <summary>
        /// Every colour here defaults to Color.Default, meaning no colour has been chosen. Text and
        /// border colours have normal, pressed and disabled variants. Background has only pressed
        /// and disabled ones here, beside the BackgroundColor inherited from VisualElement.
        /// </summary>
        public static readonly BindableProperty NormalTextColorProperty =
            BindableProperty.Create(nameof(NormalTextColor), typeof(Color), typeof(ZaltevanNativeButtonProperties), Color.Default);

        public static readonly BindableProperty PressedTextColorProperty =
            BindableProperty.Create(nameof(PressedTextColor), typeof(Color), typeof(ZaltevanNativeButtonProperties), Color.Default);

        public static readonly BindableProperty DisabledTextColorProperty =
            BindableProperty.Create(nameof(DisabledTextColor), typeof(Color), typeof(ZaltevanNativeButtonProperties), Color.Default);

        public static readonly BindableProperty PressedBackgroundColorProperty =
            BindableProperty.Create(nameof(PressedBackgroundColor), typeof(Color), typeof(ZaltevanNativeButtonProperties), Color.Default);

        public static readonly BindableProperty DisabledBackgroundColorProperty =
            BindableProperty.Create(nameof(DisabledBackgroundColor), typeof(Color), typeof(ZaltevanNativeButtonProperties), Color.Default);

        /// <summary>
        /// The three icon sources are all null by default. Each state has its own source, and this
        /// class sets up no fallback from one state to another.
        /// </summary>
        public static readonly BindableProperty NormalIconSourceProperty =
            BindableProperty.Create(nameof(NormalIconSource), typeof(ImageSource), typeof(ZaltevanNativeButtonProperties), null);

        public static readonly BindableProperty PressedIconSourceProperty =
            BindableProperty.Create(nameof(PressedIconSource), typeof(ImageSource), typeof(ZaltevanNativeButtonProperties), null);

        public static readonly BindableProperty DisabledIconSourceProperty =
            BindableProperty.Create(nameof(DisabledIconSource), typeof(ImageSource), typeof(ZaltevanNativeButtonProperties), null);

        /// <summary>
        /// As with VisualElement.WidthRequest, -1 for icon width and height means no size is
        /// requested.
        /// </summary>
        public static readonly BindableProperty IconWidthRequestProperty =
            BindableProperty.Create(nameof(IconWidthRequest), typeof(double), typeof(ZaltevanNativeButtonProperties), -1d);

        public static readonly BindableProperty IconHeightRequestProperty =
            BindableProperty.Create(nameof(IconHeightRequest), typeof(double), typeof(ZaltevanNativeButtonProperties), -1d);

        /// <summary>
        /// Zero on all four sides by default.
        /// </summary>
        public static readonly BindableProperty IconPaddingProperty =
            BindableProperty.Create(nameof(IconPadding), typeof(Thickness), typeof(ZaltevanNativeButtonProperties), default(Thickness));

        /// <summary>
        /// Defaults to Left; the enum also offers Center, Right and Start.
        /// </summary>
        public static readonly BindableProperty IconAlignmentProperty =
            BindableProperty.Create(nameof(IconAlignment), typeof(IconAlignment), typeof(ZaltevanNativeButtonProperties), IconAlignment.Left);

        /// <summary>
        /// Width and radius both start at 0, so by default there is no border width and no corner
        /// rounding, whatever the border colours are set to.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(ZaltevanNativeButtonProperties), 0d);

        public static readonly BindableProperty BorderRadiusProperty =
            BindableProperty.Create(nameof(BorderRadius), typeof(double), typeof(ZaltevanNativeButtonProperties), 0d);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(ZaltevanNativeButtonProperties), Color.Default);

        public static readonly BindableProperty PressedBorderColorProperty =
            BindableProperty.Create(nameof(PressedBorderColor), typeof(Color), typeof(ZaltevanNativeButtonProperties), Color.Default);

        public static readonly BindableProperty DisabledBorderColorProperty =
            BindableProperty.Create(nameof(DisabledBorderColor), typeof(Color), typeof(ZaltevanNativeButtonProperties), Color.Default);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            // No cast is needed, since the property is typed object.
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public string AccessibilityName
        {
            get => (string)GetValue(AccessibilityNameProperty);
            set => SetValue(AccessibilityNameProperty, value);
        }

        public bool IsInAccessibleTree
        {
            get => (bool)GetValue(IsInAccessibleTreeProperty);
            set => SetValue(IsInAccessibleTreeProperty, value);
        }

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        /// <summary>
        /// FontSizeConverter lets XAML give this property a named Forms size as well as a number.
        /// </summary>
        [TypeConverter(typeof(FontSizeConverter))]
        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public FontAttributes FontAttributes
        {
            get => (FontAttributes)GetValue(FontAttributesProperty);
            set => SetValue(FontAttributesProperty, value);
        }

        public TextAlignment TextAlignment
        {
            get => (TextAlignment)GetValue(TextAlignmentProperty);
            set => SetValue(TextAlignmentProperty, value);
        }

        public bool TextUnderlined
        {
            get => (bool)GetValue(TextUnderlinedProperty);
            set => SetValue(TextUnderlinedProperty, value);
        }

        public Color NormalTextColor
        {
            get => (Color)GetValue(NormalTextColorProperty);
            set => SetValue(NormalTextColorProperty, value);
        }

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

        public ImageSource NormalIconSource
        {
            get => (ImageSource)GetValue(NormalIconSourceProperty);
            set => SetValue(NormalIconSourceProperty, value);
        }

        public ImageSource PressedIconSource
        {
            get => (ImageSource)GetValue(PressedIconSourceProperty);
            set => SetValue(PressedIconSourceProperty, value);
        }

        public ImageSource DisabledIconSource
        {
            get => (ImageSource)GetValue(DisabledIconSourceProperty);
            set => SetValue(DisabledIconSourceProperty, value);
        }

        public double IconWidthRequest
        {
            get => (double)GetValue(IconWidthRequestProperty);
            set => SetValue(IconWidthRequestProperty, value);
        }

        public double IconHeightRequest
        {
            get => (double)GetValue(IconHeightRequestProperty);
            set => SetValue(IconHeightRequestProperty, value);
        }

        public Thickness IconPadding
        {
            get => (Thickness)GetValue(IconPaddingProperty);
            set => SetValue(IconPaddingProperty, value);
        }

        public IconAlignment IconAlignment
        {
            get => (IconAlignment)GetValue(IconAlignmentProperty);
            set => SetValue(IconAlignmentProperty, value);
        }

        public double BorderWidth
        {
            get => (double)GetValue(BorderWidthProperty);
            set => SetValue(BorderWidthProperty, value);
        }

        public double BorderRadius
        {
            get => (double)GetValue(BorderRadiusProperty);
            set => SetValue(BorderRadiusProperty, value);
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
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

        /// <summary>
        /// Every child gets the same rectangle, the whole area passed in, so later entries in
        /// Children are placed over earlier ones. LayoutChildIntoBoundingRegion still applies each
        /// child's Margin and its HorizontalOptions and VerticalOptions within that area.
        /// </summary>
        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            foreach (var child in Children)
                LayoutChildIntoBoundingRegion(child, new Rectangle(x, y, width, height));
        }
    }
}

/*
 * A Grid that forms the header row of an action sheet popup, with a title area, a close button
 * with an icon, and a spacer box, all created by InitializeComponent from the XAML half of this
 * partial class. Each bindable property has a change callback that writes the new value straight
 * onto one of those named children, so later assignments take effect at once. Initialize covers
 * the other case: it copies the current title and close-button values onto the children in one
 * pass. The alignment callback also resizes the spacer and the title padding around the close
 * button.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Labels;

namespace NormeZo.UIComponents.Views.Popups.Internal
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActionSheetTitleCell : Grid
    {
        /// <summary>
        /// Exposes the internal title label typed only as View, so callers can position or measure
        /// it without reaching into the XAML-generated field.
        /// </summary>
        public View TitleLabel => InternalTitleLabel;

        /// <summary>
        /// Returns the same label as TitleLabel, giving callers a single element to move
        /// screen-reader focus to.
        /// </summary>
        public Xamarin.Forms.View AccessibleFocusView
        {
            get
            {
                return InternalTitleLabel;
            }
        }

        /// <summary>
        /// After this call the named children (InternalTitleLabel, CloseButton, CloseButtonIcon,
        /// EmptyBoxView, InternalTitleView) exist, which every property callback below relies on.
        /// </summary>
        public ActionSheetTitleCell()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Callbacks only run when a value changes, so a property left at its default (for example
        /// CloseButtonVisible = true) never reaches its child that way; this method pushes the
        /// current title and close-button values across regardless. Style, font, colour, line and
        /// alignment properties are not copied here and reach the label only through their
        /// callbacks.
        /// </summary>
        public void Initialize()
        {
            InternalTitleLabel.Text = Title;
            CloseButtonIcon.Source = CloseButtonIconSource;
            CloseButtonIcon.WidthRequest = CloseButtonIconWidth;
            CloseButtonIcon.HeightRequest = CloseButtonIconHeight;
            CloseButton.WidthRequest = CloseButtonWidth;
            CloseButton.HeightRequest = CloseButtonHeight;
            CloseButton.IsVisible = CloseButtonVisible;
            CloseButton.ClickedCommand = CloseButtonCommand;
            CloseButton.AccessibilityName = CloseButtonAccessibilityName;
            // The close button is exposed to screen readers only when it has a readable name:
            // null, "" or "   " all give false and keep it out of the accessible tree.
            CloseButton.IsInAccessibleTree = !string.IsNullOrWhiteSpace(CloseButtonAccessibilityName);
        }

        /// <summary>
        /// The whole Style object is assigned to the title label, so its setters apply to the label
        /// itself, not to the cell.
        /// </summary>
        public static readonly BindableProperty TitleStyleProperty = BindableProperty.Create(nameof(TitleStyle), typeof(Style), typeof(ActionSheetTitleCell), null, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var cell = (ActionSheetTitleCell)bindable;

            cell.InternalTitleLabel.Style = (Style)newValue;
        });

        public Style TitleStyle
        {
            get => (Style)GetValue(TitleStyleProperty);
            set => SetValue(TitleStyleProperty, value);
        }

        /// <summary>
        /// Defaults to NoWrap, so a long title stays on one line unless a caller picks another
        /// mode.
        /// </summary>
        public static readonly BindableProperty TitleLineBreakModeProperty = BindableProperty.Create(nameof(TitleLineBreakMode), typeof(LineBreakMode), typeof(ActionSheetTitleCell), LineBreakMode.NoWrap, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var cell = (ActionSheetTitleCell)bindable;
            cell.InternalTitleLabel.LineBreakMode = (LineBreakMode)newValue;
        });

        public LineBreakMode TitleLineBreakMode
        {
            get => (LineBreakMode)GetValue(TitleLineBreakModeProperty);
            set => SetValue(TitleLineBreakModeProperty, value);
        }

        /// <summary>
        /// Uses propertyChanging, which fires before the new value is stored, but the callback
        /// applies newValue, so the label still gets the incoming line count. The default is 0.
        /// </summary>
        public static readonly BindableProperty TitleMaxLinesProperty = BindableProperty.Create(nameof(TitleMaxLines), typeof(int), typeof(ActionSheetTitleCell), 0, propertyChanging: (bindable, oldValue, newValue) =>
        {
            var cell = (ActionSheetTitleCell)bindable;
            cell.InternalTitleLabel.MaxLines = (int)newValue;
        });

        public int TitleMaxLines
        {
            get => (int)GetValue(TitleMaxLinesProperty);
            set => SetValue(TitleMaxLinesProperty, value);
        }

        /// <summary>
        /// The default is an empty string; assigning null passes null on to the label's Text.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(ActionSheetTitleCell), string.Empty, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var cell = (ActionSheetTitleCell)bindable;

            cell.InternalTitleLabel.Text = (string)newValue;
        });

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Also a propertyChanging callback that applies newValue; the default Color.Default leaves
        /// the label's platform colour in place until a colour is set.
        /// </summary>
        public static readonly BindableProperty TitleColorProperty = BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(ActionSheetTitleCell), Color.Default, propertyChanging: (bindable, oldValue, newValue) =>
        {
            var cell = (ActionSheetTitleCell)bindable;

            cell.InternalTitleLabel.TextColor = (Color)newValue;
        });

        public Color TitleColor
        {
            get => (Color)GetValue(TitleColorProperty);
            set => SetValue(TitleColorProperty, value);
        }

        /// <summary>
        /// A null default means no family is sent to the label until one is assigned.
        /// </summary>
        public static readonly BindableProperty TitleFontFamilyProperty = BindableProperty.Create(nameof(TitleFontFamily), typeof(string), typeof(ActionSheetTitleCell), null, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var cell = (ActionSheetTitleCell)bindable;

            cell.InternalTitleLabel.FontFamily = (string)newValue;
        });

        public string TitleFontFamily
        {
            get => (string)GetValue(TitleFontFamilyProperty);
            set => SetValue(TitleFontFamilyProperty, value);
        }

        /// <summary>
        /// The default 0.0 never fires the callback, so the label keeps the size it was given in
        /// XAML until a value is set.
        /// </summary>
        public static readonly BindableProperty TitleFontSizeProperty = BindableProperty.Create(nameof(TitleFontSize), typeof(double), typeof(ActionSheetTitleCell), 0.0, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var cell = (ActionSheetTitleCell)bindable;

            cell.InternalTitleLabel.FontSize = (double)newValue;
        });

        public double TitleFontSize
        {
            get => (double)GetValue(TitleFontSizeProperty);
            set => SetValue(TitleFontSizeProperty, value);
        }

        /// <summary>
        /// Also a propertyChanging callback; the default None means no bold or italic until set.
        /// </summary>
        public static readonly BindableProperty TitleFontAttributesProperty = BindableProperty.Create(nameof(TitleFontAttributes), typeof(FontAttributes), typeof(ActionSheetTitleCell), FontAttributes.None, propertyChanging: (bindable, oldValue, newValue) =>
        {
            var cell = (ActionSheetTitleCell)bindable;

            cell.InternalTitleLabel.FontAttributes = (FontAttributes)newValue;
        });

        public FontAttributes TitleFontAttributes
        {
            get => (FontAttributes)GetValue(TitleFontAttributesProperty);
            set => SetValue(TitleFontAttributesProperty, value);
        }

        /// <summary>
        /// Centring only looks right if the space on both sides of the title matches, so Center
        /// gives the spacer the close button's current width. With a 44-wide close button the
        /// spacer becomes 44 and the title padding 0. Any other alignment collapses the spacer to 0
        /// and pads the title 15 on each side. The width is read when this callback runs, so a
        /// later CloseButtonWidth change does not resize the spacer; set the button width first.
        /// The default Start never runs this callback.
        /// </summary>
        public static readonly BindableProperty TitleHorizontalTextAlignmentProperty = BindableProperty.Create(nameof(TitleHorizontalTextAlignment), typeof(TextAlignment), typeof(ActionSheetTitleCell), TextAlignment.Start, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var cell = (ActionSheetTitleCell)bindable;

            if((TextAlignment)newValue == TextAlignment.Center)
            {
                cell.EmptyBoxView.WidthRequest = cell.CloseButton.WidthRequest;
                cell.InternalTitleView.Padding = new Thickness(0, 0);
            }
            else
            {
                cell.EmptyBoxView.WidthRequest = 0;
                cell.InternalTitleView.Padding = new Thickness(15, 0);
            }

            cell.InternalTitleLabel.HorizontalTextAlignment = (TextAlignment)newValue;
        });

        public TextAlignment TitleHorizontalTextAlignment
        {
            get => (TextAlignment)GetValue(TitleHorizontalTextAlignmentProperty);
            set => SetValue(TitleHorizontalTextAlignmentProperty, value);
        }

        /// <summary>
        /// Sets the content of the title container to a caller-supplied view; assigning null clears
        /// that content.
        /// </summary>
        public static readonly BindableProperty TitleViewProperty = BindableProperty.Create(nameof(TitleView), typeof(View), typeof(ActionSheetTitleCell), null, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var cell = (ActionSheetTitleCell)bindable;
            cell.InternalTitleView.Content = (View)newValue;
        });

        public View TitleView
        {
            get => (View)GetValue(TitleViewProperty);
            set => SetValue(TitleViewProperty, value);
        }

        /// <summary>
        /// Sets a height request on the title container, not on the label, so a custom TitleView is
        /// sized by it too.
        /// </summary>
        public static readonly BindableProperty TitleViewHeightRequestProperty = BindableProperty.Create(nameof(TitleViewHeightRequest), typeof(double), typeof(ActionSheetTitleCell), 0.0, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var cell = (ActionSheetTitleCell)bindable;
            cell.InternalTitleView.HeightRequest = (double)newValue;
        });

        public double TitleViewHeightRequest
        {
            get => (double)GetValue(TitleViewHeightRequestProperty);
            set => SetValue(TitleViewHeightRequestProperty, value);
        }

        /// <summary>
        /// The icon is a separate child inside the close button, so its source and size are set
        /// apart from the button's own size.
        /// </summary>
        public static readonly BindableProperty CloseButtonIconSourceProperty = BindableProperty.Create(nameof(CloseButtonIconSource), typeof(ImageSource), typeof(ActionSheetTitleCell), null, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var cell = (ActionSheetTitleCell)bindable;

            cell.CloseButtonIcon.Source = (ImageSource)newValue;
        });

        public ImageSource CloseButtonIconSource
        {
            get => (ImageSource)GetValue(CloseButtonIconSourceProperty);
            set => SetValue(CloseButtonIconSourceProperty, value);
        }

        /// <summary>
        /// Icon width, independent of the button width set below, so the tap area can be larger
        /// than the drawn icon.
        /// </summary>
        public static readonly BindableProperty CloseButtonIconWidthProperty = BindableProperty.Create(nameof(CloseButtonIconWidth), typeof(double), typeof(ActionSheetTitleCell), 0.0, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var cell = (ActionSheetTitleCell)bindable;

            cell.CloseButtonIcon.WidthRequest = (double)newValue;
        });

        public double CloseButtonIconWidth
        {
            get => (double)GetValue(CloseButtonIconWidthProperty);
            set => SetValue(CloseButtonIconWidthProperty, value);
        }

        /// <summary>
        /// Icon height, paired with CloseButtonIconWidth; the default 0.0 never reaches the icon
        /// until set or copied by Initialize.
        /// </summary>
        public static readonly BindableProperty CloseButtonIconHeightProperty = BindableProperty.Create(nameof(CloseButtonIconHeight), typeof(double), typeof(ActionSheetTitleCell), 0.0, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var cell = (ActionSheetTitleCell)bindable;

            cell.CloseButtonIcon.HeightRequest = (double)newValue;
        });

        public double CloseButtonIconHeight
        {
            get => (double)GetValue(CloseButtonIconHeightProperty);
            set => SetValue(CloseButtonIconHeightProperty, value);
        }

        /// <summary>
        /// This width is also what the Center alignment callback copies onto the spacer box.
        /// </summary>
        public static readonly BindableProperty CloseButtonWidthProperty = BindableProperty.Create(nameof(CloseButtonWidth), typeof(double), typeof(ActionSheetTitleCell), 0.0, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var cell = (ActionSheetTitleCell)bindable;
            cell.CloseButton.WidthRequest = (double)newValue;
        });

        public double CloseButtonWidth
        {
            get => (double)GetValue(CloseButtonWidthProperty);
            set => SetValue(CloseButtonWidthProperty, value);
        }

        /// <summary>
        /// Height request for the close button's tap area, separate from the icon height.
        /// </summary>
        public static readonly BindableProperty CloseButtonHeightProperty = BindableProperty.Create(nameof(CloseButtonHeight), typeof(double), typeof(ActionSheetTitleCell), 0.0, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var cell = (ActionSheetTitleCell)bindable;
            cell.CloseButton.HeightRequest = (double)newValue;
        });

        public double CloseButtonHeight
        {
            get => (double)GetValue(CloseButtonHeightProperty);
            set => SetValue(CloseButtonHeightProperty, value);
        }

        /// <summary>
        /// Defaults to true; since a default never fires the callback, Initialize is what copies it
        /// to the button.
        /// </summary>
        public static readonly BindableProperty CloseButtonVisibleProperty = BindableProperty.Create(nameof(CloseButtonVisible), typeof(bool), typeof(ActionSheetTitleCell), true, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var cell = (ActionSheetTitleCell)bindable;
            cell.CloseButton.IsVisible = (bool)newValue;
        });

        public bool CloseButtonVisible
        {
            get => (bool)GetValue(CloseButtonVisibleProperty);
            set => SetValue(CloseButtonVisibleProperty, value);
        }

        /// <summary>
        /// Uses propertyChanging and applies newValue; a null command leaves the button with no
        /// command bound.
        /// </summary>
        public static readonly BindableProperty CloseButtonCommandProperty = BindableProperty.Create(nameof(CloseButtonCommand), typeof(ICommand), typeof(ActionSheetTitleCell), null, propertyChanging: (bindable, oldValue, newValue) =>
        {
            var cell = (ActionSheetTitleCell)bindable;

            cell.CloseButton.ClickedCommand = (ICommand)newValue;
        });

        public ICommand CloseButtonCommand
        {
            get => (ICommand)GetValue(CloseButtonCommandProperty);
            set => SetValue(CloseButtonCommandProperty, value);
        }

        /// <summary>
        /// Follows the same rule as Initialize: a name with visible text puts the button in the
        /// accessible tree, and clearing it removes the button again.
        /// </summary>
        public static readonly BindableProperty CloseButtonAccessibilityNameProperty = BindableProperty.Create(nameof(CloseButtonAccessibilityName), typeof(string), typeof(ActionSheetTitleCell), null, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var cell = (ActionSheetTitleCell)bindable;
            cell.CloseButton.AccessibilityName = (string)newValue;
            cell.CloseButton.IsInAccessibleTree = !string.IsNullOrWhiteSpace((string)newValue);
        });

        public string CloseButtonAccessibilityName
        {
            get => (string)GetValue(CloseButtonAccessibilityNameProperty);
            set => SetValue(CloseButtonAccessibilityNameProperty, value);
        }
    }
}

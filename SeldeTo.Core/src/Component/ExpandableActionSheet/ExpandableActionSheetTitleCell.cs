/*
 * Title row built as a horizontal stack with no spacing. The title label fills and expands, which
 * pushes the close area to the right edge. Every bindable property has a change callback that
 * copies the new value onto one inner control. Title properties go to the label, icon properties
 * to the Image, button sizes to the wrapping ContentView, and the command to its tap recognizer.
 * Callbacks run only when a value differs from the property's default. Until a different value is
 * set, each inner control keeps its own initial state.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace SeldeTo.Core.Component.ExpandableActionSheet
{
    /// <summary>
    /// Title row of an expandable action sheet: the title on the left and a close icon on the
    /// right running CloseButtonCommand.
    /// </summary>
    public class ExpandableActionSheetTitleCell : ContentView
    {
        private readonly Label _titleLabel;
        private readonly ContentView _closeButton;
        private readonly Image _closeIcon;
        private readonly TapGestureRecognizer _closeTap;

        /// <summary>
        /// Default null. Setting null after a text clears the label.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(ExpandableActionSheetTitleCell), null,
                propertyChanged: (bindable, oldValue, newValue) => ((ExpandableActionSheetTitleCell)bindable)._titleLabel.Text = (string)newValue);

        /// <summary>
        /// Color.Default is both the property default and the label's unset colour, so leaving it
        /// alone keeps the platform colour.
        /// </summary>
        public static readonly BindableProperty TitleColorProperty =
            BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(ExpandableActionSheetTitleCell), Color.Default,
                propertyChanged: (bindable, oldValue, newValue) => ((ExpandableActionSheetTitleCell)bindable)._titleLabel.TextColor = (Color)newValue);

        public static readonly BindableProperty TitleFontFamilyProperty =
            BindableProperty.Create(nameof(TitleFontFamily), typeof(string), typeof(ExpandableActionSheetTitleCell), null,
                propertyChanged: (bindable, oldValue, newValue) => ((ExpandableActionSheetTitleCell)bindable)._titleLabel.FontFamily = (string)newValue);

        /// <summary>
        /// -1.0 is the default, so the callback runs only once a real size is given.
        /// </summary>
        public static readonly BindableProperty TitleFontSizeProperty =
            BindableProperty.Create(nameof(TitleFontSize), typeof(double), typeof(ExpandableActionSheetTitleCell), -1.0,
                propertyChanged: (bindable, oldValue, newValue) => ((ExpandableActionSheetTitleCell)bindable)._titleLabel.FontSize = (double)newValue);

        /// <summary>
        /// The image shows nothing until a source is set, but the tap area still exists and still
        /// runs the command.
        /// </summary>
        public static readonly BindableProperty CloseButtonIconSourceProperty =
            BindableProperty.Create(nameof(CloseButtonIconSource), typeof(ImageSource), typeof(ExpandableActionSheetTitleCell), null,
                propertyChanged: (bindable, oldValue, newValue) => ((ExpandableActionSheetTitleCell)bindable)._closeIcon.Source = (ImageSource)newValue);

        /// <summary>
        /// Icon width and height size only the Image. The tappable area comes from CloseButtonWidth
        /// and CloseButtonHeight, which may be larger.
        /// </summary>
        public static readonly BindableProperty CloseButtonIconWidthProperty =
            BindableProperty.Create(nameof(CloseButtonIconWidth), typeof(double), typeof(ExpandableActionSheetTitleCell), -1.0,
                propertyChanged: (bindable, oldValue, newValue) => ((ExpandableActionSheetTitleCell)bindable)._closeIcon.WidthRequest = (double)newValue);

        public static readonly BindableProperty CloseButtonIconHeightProperty =
            BindableProperty.Create(nameof(CloseButtonIconHeight), typeof(double), typeof(ExpandableActionSheetTitleCell), -1.0,
                propertyChanged: (bindable, oldValue, newValue) => ((ExpandableActionSheetTitleCell)bindable)._closeIcon.HeightRequest = (double)newValue);

        /// <summary>
        /// -1 is the framework's unset value for size requests. Setting it back to -1 lets the
        /// close area size to its icon again.
        /// </summary>
        public static readonly BindableProperty CloseButtonWidthProperty =
            BindableProperty.Create(nameof(CloseButtonWidth), typeof(double), typeof(ExpandableActionSheetTitleCell), -1.0,
                propertyChanged: (bindable, oldValue, newValue) => ((ExpandableActionSheetTitleCell)bindable)._closeButton.WidthRequest = (double)newValue);

        public static readonly BindableProperty CloseButtonHeightProperty =
            BindableProperty.Create(nameof(CloseButtonHeight), typeof(double), typeof(ExpandableActionSheetTitleCell), -1.0,
                propertyChanged: (bindable, oldValue, newValue) => ((ExpandableActionSheetTitleCell)bindable)._closeButton.HeightRequest = (double)newValue);

        /// <summary>
        /// The command is attached to a tap gesture, not to a Button. No CommandParameter is ever
        /// set, so the command receives null.
        /// </summary>
        public static readonly BindableProperty CloseButtonCommandProperty =
            BindableProperty.Create(nameof(CloseButtonCommand), typeof(ICommand), typeof(ExpandableActionSheetTitleCell), null,
                propertyChanged: (bindable, oldValue, newValue) => ((ExpandableActionSheetTitleCell)bindable)._closeTap.Command = (ICommand)newValue);

        /// <summary>
        /// The fields must be created here before any property is set, because each change callback
        /// writes to them directly.
        /// </summary>
        public ExpandableActionSheetTitleCell()
        {
            _titleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            _closeIcon = new Image
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            _closeTap = new TapGestureRecognizer();
            // The icon is wrapped in a ContentView that carries the tap recognizer. This lets the
            // tappable area be sized apart from the visible icon.
            _closeButton = new ContentView { Content = _closeIcon };
            _closeButton.GestureRecognizers.Add(_closeTap);

            // The title is added first, so it takes the leading side and the close area follows it
            // on the right.
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Children = { _titleLabel, _closeButton }
            };
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public Color TitleColor
        {
            get { return (Color)GetValue(TitleColorProperty); }
            set { SetValue(TitleColorProperty, value); }
        }

        public string TitleFontFamily
        {
            get { return (string)GetValue(TitleFontFamilyProperty); }
            set { SetValue(TitleFontFamilyProperty, value); }
        }

        public double TitleFontSize
        {
            get { return (double)GetValue(TitleFontSizeProperty); }
            set { SetValue(TitleFontSizeProperty, value); }
        }

        public ImageSource CloseButtonIconSource
        {
            get { return (ImageSource)GetValue(CloseButtonIconSourceProperty); }
            set { SetValue(CloseButtonIconSourceProperty, value); }
        }

        public double CloseButtonIconWidth
        {
            get { return (double)GetValue(CloseButtonIconWidthProperty); }
            set { SetValue(CloseButtonIconWidthProperty, value); }
        }

        public double CloseButtonIconHeight
        {
            get { return (double)GetValue(CloseButtonIconHeightProperty); }
            set { SetValue(CloseButtonIconHeightProperty, value); }
        }

        public double CloseButtonWidth
        {
            get { return (double)GetValue(CloseButtonWidthProperty); }
            set { SetValue(CloseButtonWidthProperty, value); }
        }

        public double CloseButtonHeight
        {
            get { return (double)GetValue(CloseButtonHeightProperty); }
            set { SetValue(CloseButtonHeightProperty, value); }
        }

        public ICommand CloseButtonCommand
        {
            get { return (ICommand)GetValue(CloseButtonCommandProperty); }
            set { SetValue(CloseButtonCommandProperty, value); }
        }
    }
}

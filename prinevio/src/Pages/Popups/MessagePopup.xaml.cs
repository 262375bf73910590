/*
 * Shows a modal message with a title, a body text and one button per configured label, and reports
 * which one the user picked through the base class's TaskCompletionSource. The constructor
 * validates a PopupConfiguration, builds the XAML tree, copies the configured text, flags and
 * style, and then appends a separator and a button for each label. Each bindable Title* and
 * Message* property forwards its value to TitleLabel, MessageLabel or TitleMessageLayout through
 * its propertyChanged callback. Every button, the cancel command and Dismissed complete the same
 * task, and only the first completion counts.
 */
using System;
using prinevio.Sources.Pages.Popups.Configuration;
using NormeZo.UIComponents.Controls.Buttons;
using NormeZo.UIComponents.Views.Popups;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static prinevio.Sources.Pages.Popups.Configuration.PopupConfiguration;

namespace prinevio.Sources.Pages.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessagePopup : AbstractCustomPopup
    {
        #region Constants
        /// <summary>
        /// Every command built here (cancel and each button) is given this same domain string.
        /// </summary>
        const string POPUP_COMMANDS_DOMAIN = "PopupCommandsDomain";
        #endregion

        #region Fields
        /// <summary>
        /// Each bindable property below pairs a BindableProperty with a CLR wrapper, and its
        /// propertyChanged callback casts the bindable back to MessagePopup and writes the new
        /// value into a named XAML child. That child must already exist, so these properties can
        /// only be changed after InitializeComponent has run.
        /// </summary>
        public static readonly BindableProperty TitleMessageSpacingProperty =
            BindableProperty.Create(
                propertyName: nameof(TitleMessageSpacing),
                returnType: typeof(double),
                declaringType: typeof(MessagePopup),
                defaultBindingMode: BindingMode.TwoWay,
                defaultValue: 0.0d,
                propertyChanged: (bindable, oldValue, newValue) => ((MessagePopup)bindable).TitleMessageLayout.Spacing = (double)newValue);

        public double TitleMessageSpacing
        {
            get => (double)GetValue(TitleMessageSpacingProperty);
            set => SetValue(TitleMessageSpacingProperty, value);
        }

        /// <summary>
        /// The flag is not stored anywhere: it is read back from whether the base class's
        /// CloseButtonCommand is non-null.
        /// </summary>
        public bool HasCancelButton {
            get => (CloseButtonCommand != null);
            set {
                // Setting true replaces any previous command with a new one that completes the
                // popup's task as Cancelled, and setting false clears it.
                if (value)
                    CloseButtonCommand = new ExclusiveCommand(() => TaskCompletionSource.TrySetResult(PopupResult.Cancelled), POPUP_COMMANDS_DOMAIN);
                else
                    CloseButtonCommand = null;
            }
        }

        public static readonly BindableProperty TitleFontFamilyProperty =
            BindableProperty.Create(
                propertyName: nameof(TitleFontFamily),
                returnType: typeof(string),
                declaringType: typeof(MessagePopup),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((MessagePopup)bindable).TitleLabel.FontFamily = (string)newValue);
                
        public string TitleFontFamily
        {
            get => (string)GetValue(TitleFontFamilyProperty);
            set => SetValue(TitleFontFamilyProperty, value);
        }

        public static readonly BindableProperty TitleFontAttributesProperty =
            BindableProperty.Create(
                propertyName: nameof(TitleFontAttributes),
                returnType: typeof(FontAttributes),
                declaringType: typeof(MessagePopup),
                defaultBindingMode: BindingMode.TwoWay,
                defaultValue: FontAttributes.None,
                propertyChanged: (bindable, oldValue, newValue) => ((MessagePopup)bindable).TitleLabel.FontAttributes = (FontAttributes)newValue);

        public FontAttributes TitleFontAttributes
        {
            get => (FontAttributes)GetValue(TitleFontAttributesProperty);
            set => SetValue(TitleFontAttributesProperty, value);
        }

        /// <summary>
        /// The cast keeps the default a double, because BindableProperty.Create rejects a default
        /// whose type does not match returnType.
        /// </summary>
        public static readonly BindableProperty TitleFontSizeProperty =
            BindableProperty.Create(
                propertyName: nameof(TitleFontSize),
                returnType: typeof(double),
                declaringType: typeof(MessagePopup),
                defaultBindingMode: BindingMode.TwoWay,
                defaultValue: (double)14.0,
                propertyChanged: (bindable, oldValue, newValue) => ((MessagePopup)bindable).TitleLabel.FontSize = (double)newValue);

        public double TitleFontSize
        {
            get => (double)GetValue(TitleFontSizeProperty);
            set => SetValue(TitleFontSizeProperty, value);
        }

        public static readonly BindableProperty TitleTextColorProperty =
            BindableProperty.Create(
                propertyName: nameof(TitleTextColor),
                returnType: typeof(Color),
                declaringType: typeof(MessagePopup),
                defaultBindingMode: BindingMode.TwoWay,
                defaultValue: Color.Default,
                propertyChanged: (bindable, oldValue, newValue) => ((MessagePopup)bindable).TitleLabel.TextColor = (Color)newValue);

        public Color TitleTextColor
        {
            get => (Color)GetValue(TitleTextColorProperty);
            set => SetValue(TitleTextColorProperty, value);
        }

        public static readonly BindableProperty TitleHorizontalAlignmentProperty =
            BindableProperty.Create(
                propertyName: nameof(TitleHorizontalAlignment),
                returnType: typeof(TextAlignment),
                declaringType: typeof(MessagePopup),
                defaultBindingMode: BindingMode.TwoWay,
                defaultValue: TextAlignment.Center,
                propertyChanged: (bindable, oldValue, newValue) => ((MessagePopup)bindable).TitleLabel.HorizontalTextAlignment = (TextAlignment)newValue);

        public TextAlignment TitleHorizontalAlignment
        {
            get => (TextAlignment)GetValue(TitleHorizontalAlignmentProperty);
            set => SetValue(TitleHorizontalAlignmentProperty, value);
        }

        /// <summary>
        /// Title and the two font-family properties have no defaultValue, so they start as null
        /// until a configuration or a binding sets them.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(
                propertyName: nameof(Title),
                returnType: typeof(string),
                declaringType: typeof(MessagePopup),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((MessagePopup)bindable).TitleLabel.Text = (string)newValue);

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public static readonly BindableProperty MessageFontFamilyProperty =
            BindableProperty.Create(
                propertyName: nameof(MessageFontFamily),
                returnType: typeof(string),
                declaringType: typeof(MessagePopup),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((MessagePopup)bindable).MessageLabel.FontFamily = (string)newValue);

        public string MessageFontFamily
        {
            get => (string)GetValue(MessageFontFamilyProperty);
            set => SetValue(MessageFontFamilyProperty, value);
        }

        public static readonly BindableProperty MessageFontAttributesProperty =
            BindableProperty.Create(
                propertyName: nameof(MessageFontAttributes),
                returnType: typeof(FontAttributes),
                declaringType: typeof(MessagePopup),
                defaultBindingMode: BindingMode.TwoWay,
                defaultValue: FontAttributes.None,
                propertyChanged: (bindable, oldValue, newValue) => ((MessagePopup)bindable).MessageLabel.FontAttributes = (FontAttributes)newValue);

        public FontAttributes MessageFontAttributes
        {
            get => (FontAttributes)GetValue(MessageFontAttributesProperty);
            set => SetValue(MessageFontAttributesProperty, value);
        }

        public static readonly BindableProperty MessageFontSizeProperty =
            BindableProperty.Create(
                propertyName: nameof(MessageFontSize),
                returnType: typeof(double),
                declaringType: typeof(MessagePopup),
                defaultBindingMode: BindingMode.TwoWay,
                defaultValue: 14.0,
                propertyChanged: (bindable, oldValue, newValue) => ((MessagePopup)bindable).MessageLabel.FontSize = (double)newValue);

        public double MessageFontSize
        {
            get => (double)GetValue(MessageFontSizeProperty);
            set => SetValue(MessageFontSizeProperty, value);
        }

        public static readonly BindableProperty MessageTextColorProperty =
            BindableProperty.Create(
                propertyName: nameof(MessageTextColor),
                returnType: typeof(Color),
                declaringType: typeof(MessagePopup),
                defaultBindingMode: BindingMode.TwoWay,
                defaultValue: Color.Default,
                propertyChanged: (bindable, oldValue, newValue) => ((MessagePopup)bindable).MessageLabel.TextColor = (Color)newValue);

        public Color MessageTextColor
        {
            get => (Color)GetValue(MessageTextColorProperty);
            set => SetValue(MessageTextColorProperty, value);
        }

        public static readonly BindableProperty MessageHorizontalAlignmentProperty =
            BindableProperty.Create(
                propertyName: nameof(MessageHorizontalAlignment),
                returnType: typeof(TextAlignment),
                declaringType: typeof(MessagePopup),
                defaultBindingMode: BindingMode.TwoWay,
                defaultValue: TextAlignment.Center,
                propertyChanged: (bindable, oldValue, newValue) => ((MessagePopup)bindable).MessageLabel.HorizontalTextAlignment = (TextAlignment)newValue);

        public TextAlignment MessageHorizontalAlignment
        {
            get => (TextAlignment)GetValue(MessageHorizontalAlignmentProperty);
            set => SetValue(MessageHorizontalAlignmentProperty, value);
        }

        public static readonly BindableProperty MessageProperty =
            BindableProperty.Create(
                propertyName: nameof(Message),
                returnType: typeof(string),
                declaringType: typeof(MessagePopup),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((MessagePopup)bindable).MessageLabel.Text = (string)newValue);

        public string Message
        {
            get => (string)GetValue(MessageProperty);
            set => SetValue(MessageProperty, value);
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Both checks run before InitializeComponent, so an invalid configuration throws before
        /// any UI is built.
        /// </summary>
        public MessagePopup(PopupConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentException($"A popup must have a configuration.", nameof(configuration));
            }
            // The configuration is rejected when IsNullOrEmpty reports ButtonLabels as null or
            // empty, because the popup needs at least one button to produce a result.
            if (configuration.ButtonLabels.IsNullOrEmpty())
            {
                throw new ArgumentException($"A popup must have at least one button.", nameof(configuration.ButtonLabels));
            }

            //Initialize Xaml
            InitializeComponent();

            //Initialize inner components.
            InitializeInnerComponents();

            //Initialize the popup configuration
            Title = configuration.Title;
            // These setters raise the propertyChanged callbacks that write into TitleLabel and
            // MessageLabel, which is why they come after InitializeComponent and
            // InitializeInnerComponents.
            Message = configuration.Message;
            HasCancelButton = configuration.HasCancelButton;
            // This replaces the Center default, and because the configured value differs from the
            // current one, the callback pushes it to MessageLabel.
            MessageHorizontalAlignment = configuration.MessageHorizontalAlignment;
            CanBeDismissedWithAndroidBackButton = configuration.CanBeDismissedWithAndroidBackButton;
            // The popup style is applied last, after the content values have been set.
            Style = configuration.MessagePopupStyle;

            //Add buttons
            int index = 0;
            // With labels ["No", "Yes"], Controls receives separator, No (index 0), separator, Yes
            // (index 1), so every button, including the first, is preceded by a separator.
            foreach (var buttonLabel in configuration.ButtonLabels)
            {
                // Each separator is a new BoxView that shares the configured SeparatorStyle.
                Controls.Add(new BoxView() { Style = configuration.SeparatorStyle });
                Controls.Add(CreateButton(configuration, index, buttonLabel));
                index++;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// If a button or the cancel command has already completed the task, TrySetResult returns
        /// false and dismissing leaves that earlier result in place.
        /// </summary>
        public override void Dismissed()
        {
            TaskCompletionSource.TrySetResult(PopupResult.Cancelled);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// The index arrives as a parameter, so each button's lambda captures its own copy and not
        /// the constructor's loop counter, which keeps later increments out of earlier buttons.
        /// </summary>
        BasicButton CreateButton(PopupConfiguration configuration, int index, string text)
        {
            var button = new BasicButton();
            button.Style = GetButtonStyle(configuration, index);
            button.Text = text;
            // The result is the button's zero-based position cast to PopupResult, so the second
            // label reports (PopupResult)1.
            button.Command = new ExclusiveCommand(() => TaskCompletionSource.TrySetResult((PopupResult)index), POPUP_COMMANDS_DOMAIN);
            return button;
        }

        /// <summary>
        /// With MainButtonIndex 1, the button at index 1 gets MainButtonStyle, or ButtonStyle if
        /// MainButtonStyle is null, and every other index gets ButtonStyle. A null MainButtonIndex
        /// gives every button ButtonStyle.
        /// </summary>
        Style GetButtonStyle(PopupConfiguration configuration, int index)
        {
            return (configuration.MainButtonIndex != null && (int)configuration.MainButtonIndex == index) ? configuration.MainButtonStyle ?? configuration.ButtonStyle : configuration.ButtonStyle;
        }

        /// <summary>
        /// BindableProperty callbacks run only when a value changes, so the declared defaults (for
        /// example 14.0 font size and Center alignment) would never reach the labels without this
        /// explicit copy.
        /// </summary>
        void InitializeInnerComponents()
        {
            // The spacing is set first so the layout holds the current TitleMessageSpacing before
            // the label values are pushed.
            TitleMessageLayout.Spacing = TitleMessageSpacing;

            InitializeTitle();
            InitializeMessage();
        }

        /// <summary>
        /// The title label takes every styling value plus Text from the popup's own properties,
        /// which at construction time are still their declared defaults.
        /// </summary>
        void InitializeTitle()
        {
            TitleLabel.FontFamily = TitleFontFamily;
            TitleLabel.FontAttributes = TitleFontAttributes;
            TitleLabel.FontSize = TitleFontSize;
            TitleLabel.TextColor = TitleTextColor;
            TitleLabel.HorizontalTextAlignment = TitleHorizontalAlignment;
            TitleLabel.Text = Title;
        }

        /// <summary>
        /// Mirrors InitializeTitle for the message label. MessageHorizontalAlignment and Message
        /// are set again from the configuration once this has run.
        /// </summary>
        void InitializeMessage()
        {
            MessageLabel.FontFamily = MessageFontFamily;
            MessageLabel.FontAttributes = MessageFontAttributes;
            MessageLabel.FontSize = MessageFontSize;
            MessageLabel.TextColor = MessageTextColor;
            MessageLabel.HorizontalTextAlignment = MessageHorizontalAlignment;
            MessageLabel.Text = Message;
        }
        #endregion
    }
}

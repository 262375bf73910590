/*
 * Defines an abstract popup that shows an image, a title, a message, a close button and extra
 * child views inside one inner content view, and exposes its outcome as a task. Each bindable
 * property forwards every new value to the matching Update method on the inner content through its
 * propertyChanged callback, so the inner view is driven only by these calls and never reads the
 * properties itself. Xamarin.Forms raises no propertyChanged for a property's default value, so
 * the constructor pushes every current value once before any XAML setter or binding runs.
 * Subclasses own the outcome: they complete the protected TaskCompletionSource, and callers await
 * ResultTask.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

using Xamarin.Forms;

using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Popups.Internal;


namespace NormeZo.UIComponents.Views.Popups
{
    /// <summary>
    /// Children written inside the popup element in XAML are added to Controls, which is the inner
    /// content's own list, so they go into the inner layout instead of replacing Content.
    /// </summary>
    [ContentProperty(nameof(Controls))]
    public abstract class AbstractImagePopup : UIContentView, IPopup
    {
        /// <summary>
        /// Assigned once in the constructor and never replaced; every propertyChanged callback
        /// below casts the bindable and calls into this field, so it must exist before any property
        /// on the instance is set.
        /// </summary>
        private readonly InternalImagePopupContent _popupContent;

        /// <summary>
        /// Each property here defaults to one-way binding and casts newValue to its declared type
        /// before forwarding; the callback runs only when the stored value actually changes, so
        /// setting the same value twice forwards it once.
        /// </summary>
        public static readonly BindableProperty ContainerImageTextPaddingProperty = BindableProperty.Create(nameof(ContainerImageTextPadding), typeof(Thickness), typeof(AbstractImagePopup), default(Thickness), defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateContainerImageTextPadding((Thickness)newValue));

        public static readonly BindableProperty ImageTextSpacingProperty = BindableProperty.Create(nameof(ImageTextSpacing), typeof(double), typeof(AbstractImagePopup), 0.0, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateImageTextSpacing((double)newValue));

        public static readonly BindableProperty TitleMessageSpacingProperty = BindableProperty.Create(nameof(TitleMessageSpacing), typeof(double), typeof(AbstractImagePopup), 0.0, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateTitleMessageSpacing((double)newValue));

        /// <summary>
        /// -1.0 is the Xamarin.Forms value for an unset size request, so by default the image takes
        /// its size from its source and layout.
        /// </summary>
        public static readonly BindableProperty ImageWidthRequestProperty = BindableProperty.Create(nameof(ImageWidthRequest), typeof(double), typeof(AbstractImagePopup), -1.0, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateImageWidthRequest((double)newValue));

        public static readonly BindableProperty ImageHeightRequestProperty = BindableProperty.Create(nameof(ImageHeightRequest), typeof(double), typeof(AbstractImagePopup), -1.0, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateImageHeightRequest((double)newValue));

        /// <summary>
        /// Null is both the default and a valid value; it is forwarded as is, with no check here.
        /// </summary>
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(AbstractImagePopup), null, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateImageSource((ImageSource)newValue));

        public static readonly BindableProperty TitleFontFamilyProperty = BindableProperty.Create(nameof(TitleFontFamily), typeof(string), typeof(AbstractImagePopup), null, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateTitleFontFamily((string)newValue));

        public static readonly BindableProperty TitleFontAttributesProperty = BindableProperty.Create(nameof(TitleFontAttributes), typeof(FontAttributes), typeof(AbstractImagePopup), FontAttributes.None, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateTitleFontAttributes((FontAttributes)newValue));

        /// <summary>
        /// Title and message both default to size 14 and centered text, while their colors default
        /// to default(Color), the Xamarin.Forms value for the platform's own color.
        /// </summary>
        public static readonly BindableProperty TitleFontSizeProperty = BindableProperty.Create(nameof(TitleFontSize), typeof(double), typeof(AbstractImagePopup), 14.0, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateTitleFontSize((double)newValue));

        public static readonly BindableProperty TitleTextColorProperty = BindableProperty.Create(nameof(TitleTextColor), typeof(Color), typeof(AbstractImagePopup), default(Color), defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateTitleTextColor((Color)newValue));

        public static readonly BindableProperty TitleHorizontalAlignmentProperty = BindableProperty.Create(nameof(TitleHorizontalAlignment), typeof(TextAlignment), typeof(AbstractImagePopup), TextAlignment.Center, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateTitleHorizontalAlignment((TextAlignment)newValue));

        /// <summary>
        /// Null by default; the text reaches the inner content only through UpdateTitle, never by a
        /// direct binding on the inner label.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(AbstractImagePopup), null, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateTitle((string)newValue));

        public static readonly BindableProperty MessageFontFamilyProperty = BindableProperty.Create(nameof(MessageFontFamily), typeof(string), typeof(AbstractImagePopup), null, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateMessageFontFamily((string)newValue));

        public static readonly BindableProperty MessageFontAttributesProperty = BindableProperty.Create(nameof(MessageFontAttributes), typeof(FontAttributes), typeof(AbstractImagePopup), FontAttributes.None, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateMessageFontAttributes((FontAttributes)newValue));

        public static readonly BindableProperty MessageFontSizeProperty = BindableProperty.Create(nameof(MessageFontSize), typeof(double), typeof(AbstractImagePopup), 14.0, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateMessageFontSize((double)newValue));

        public static readonly BindableProperty MessageTextColorProperty = BindableProperty.Create(nameof(MessageTextColor), typeof(Color), typeof(AbstractImagePopup), default(Color), defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateMessageTextColor((Color)newValue));

        public static readonly BindableProperty MessageHorizontalAlignmentProperty = BindableProperty.Create(nameof(MessageHorizontalAlignment), typeof(TextAlignment), typeof(AbstractImagePopup), TextAlignment.Center, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateMessageHorizontalAlignment((TextAlignment)newValue));

        public static readonly BindableProperty MessageProperty = BindableProperty.Create(nameof(Message), typeof(string), typeof(AbstractImagePopup), null, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateMessage((string)newValue));

        /// <summary>
        /// Kept apart from Message and forwarded through its own Update call, so the text read by
        /// accessibility services can differ from the visible message; null by default.
        /// </summary>
        public static readonly BindableProperty AccessibleMessageProperty = BindableProperty.Create(nameof(AccessibleMessage), typeof(string), typeof(AbstractImagePopup), null, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateAccessibleMessage((string)newValue));

        /// <summary>
        /// Close button sizes use the same -1.0 unset convention as the image sizes, and its margin
        /// and padding below start at zero thickness.
        /// </summary>
        public static readonly BindableProperty CloseButtonWidthRequestProperty = BindableProperty.Create(nameof(CloseButtonWidthRequest), typeof(double), typeof(AbstractImagePopup), -1.0, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateCloseButtonWidthRequest((double)newValue));

        public static readonly BindableProperty CloseButtonHeightRequestProperty = BindableProperty.Create(nameof(CloseButtonHeightRequest), typeof(double), typeof(AbstractImagePopup), -1.0, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateCloseButtonHeightRequest((double)newValue));

        public static readonly BindableProperty CloseButtonMarginProperty = BindableProperty.Create(nameof(CloseButtonMargin), typeof(Thickness), typeof(AbstractImagePopup), default(Thickness), defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateCloseButtonMargin((Thickness)newValue));

        public static readonly BindableProperty CloseButtonPaddingProperty = BindableProperty.Create(nameof(CloseButtonPadding), typeof(Thickness), typeof(AbstractImagePopup), default(Thickness), defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateCloseButtonPadding((Thickness)newValue));

        public static readonly BindableProperty CloseButtonIconWidthRequestProperty = BindableProperty.Create(nameof(CloseButtonIconWidthRequest), typeof(double), typeof(AbstractImagePopup), -1.0, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateCloseButtonIconWidthRequest((double)newValue));

        public static readonly BindableProperty CloseButtonIconHeightRequestProperty = BindableProperty.Create(nameof(CloseButtonIconHeightRequest), typeof(double), typeof(AbstractImagePopup), -1.0, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateCloseButtonIconHeightRequest((double)newValue));

        public static readonly BindableProperty CloseButtonIconSourceProperty = BindableProperty.Create(nameof(CloseButtonIconSource), typeof(ImageSource), typeof(AbstractImagePopup), null, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateCloseButtonIconSource((ImageSource)newValue));

        /// <summary>
        /// The command is handed to the inner content as is; a null command, which is the default,
        /// is forwarded too.
        /// </summary>
        public static readonly BindableProperty CloseButtonCommandProperty = BindableProperty.Create(nameof(CloseButtonCommand), typeof(ICommand), typeof(AbstractImagePopup), null, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractImagePopup)bindable)._popupContent.UpdateCloseButtonCommand((ICommand)newValue));

        /// <summary>
        /// Order matters: the task source comes first so ResultTask is valid at once, then the
        /// inner content is created and set as Content, and only then are current values pushed.
        /// Derived constructors run after this one, so any property they set triggers the callbacks
        /// against an existing _popupContent.
        /// </summary>
        protected AbstractImagePopup()
        {
            TaskCompletionSource = new TaskCompletionSource<object>();

            _popupContent = new InternalImagePopupContent();
            Content = _popupContent;

            InitializeInternalPopup();
        }

        /// <summary>
        /// Returns the inner content's live list, not a copy, so adding or removing views here
        /// changes the popup's layout directly.
        /// </summary>
        public IList<View> Controls => _popupContent.Controls;

        /// <summary>
        /// Each wrapper below only gets or sets the bindable value; assignment goes through
        /// SetValue, so the matching callback above forwards the change to the inner content.
        /// </summary>
        public Thickness ContainerImageTextPadding
        {
            get => (Thickness)GetValue(ContainerImageTextPaddingProperty);
            set => SetValue(ContainerImageTextPaddingProperty, value);
        }

        public double ImageTextSpacing
        {
            get => (double)GetValue(ImageTextSpacingProperty);
            set => SetValue(ImageTextSpacingProperty, value);
        }

        public double TitleMessageSpacing
        {
            get => (double)GetValue(TitleMessageSpacingProperty);
            set => SetValue(TitleMessageSpacingProperty, value);
        }

        public double ImageWidthRequest
        {
            get => (double)GetValue(ImageWidthRequestProperty);
            set => SetValue(ImageWidthRequestProperty, value);
        }

        public double ImageHeightRequest
        {
            get => (double)GetValue(ImageHeightRequestProperty);
            set => SetValue(ImageHeightRequestProperty, value);
        }

        public ImageSource ImageSource
        {
            get => (ImageSource)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }

        public string TitleFontFamily
        {
            get => (string)GetValue(TitleFontFamilyProperty);
            set => SetValue(TitleFontFamilyProperty, value);
        }

        public FontAttributes TitleFontAttributes
        {
            get => (FontAttributes)GetValue(TitleFontAttributesProperty);
            set => SetValue(TitleFontAttributesProperty, value);
        }

        public double TitleFontSize
        {
            get => (double)GetValue(TitleFontSizeProperty);
            set => SetValue(TitleFontSizeProperty, value);
        }

        public Color TitleTextColor
        {
            get => (Color)GetValue(TitleTextColorProperty);
            set => SetValue(TitleTextColorProperty, value);
        }

        public TextAlignment TitleHorizontalAlignment
        {
            get => (TextAlignment)GetValue(TitleHorizontalAlignmentProperty);
            set => SetValue(TitleHorizontalAlignmentProperty, value);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string MessageFontFamily
        {
            get => (string)GetValue(MessageFontFamilyProperty);
            set => SetValue(MessageFontFamilyProperty, value);
        }

        public FontAttributes MessageFontAttributes
        {
            get => (FontAttributes)GetValue(MessageFontAttributesProperty);
            set => SetValue(MessageFontAttributesProperty, value);
        }

        public double MessageFontSize
        {
            get => (double)GetValue(MessageFontSizeProperty);
            set => SetValue(MessageFontSizeProperty, value);
        }

        public Color MessageTextColor
        {
            get => (Color)GetValue(MessageTextColorProperty);
            set => SetValue(MessageTextColorProperty, value);
        }

        public TextAlignment MessageHorizontalAlignment
        {
            get => (TextAlignment)GetValue(MessageHorizontalAlignmentProperty);
            set => SetValue(MessageHorizontalAlignmentProperty, value);
        }

        public string Message
        {
            get => (string)GetValue(MessageProperty);
            set => SetValue(MessageProperty, value);
        }

        public string AccessibleMessage
        {
            get => (string)GetValue(AccessibleMessageProperty);
            set => SetValue(AccessibleMessageProperty, value);
        }

        public double CloseButtonWidthRequest
        {
            get => (double)GetValue(CloseButtonWidthRequestProperty);
            set => SetValue(CloseButtonWidthRequestProperty, value);
        }

        public double CloseButtonHeightRequest
        {
            get => (double)GetValue(CloseButtonHeightRequestProperty);
            set => SetValue(CloseButtonHeightRequestProperty, value);
        }

        public Thickness CloseButtonMargin
        {
            get => (Thickness)GetValue(CloseButtonMarginProperty);
            set => SetValue(CloseButtonMarginProperty, value);
        }

        public Thickness CloseButtonPadding
        {
            get => (Thickness)GetValue(CloseButtonPaddingProperty);
            set => SetValue(CloseButtonPaddingProperty, value);
        }

        public double CloseButtonIconWidthRequest
        {
            get => (double)GetValue(CloseButtonIconWidthRequestProperty);
            set => SetValue(CloseButtonIconWidthRequestProperty, value);
        }

        public double CloseButtonIconHeightRequest
        {
            get => (double)GetValue(CloseButtonIconHeightRequestProperty);
            set => SetValue(CloseButtonIconHeightRequestProperty, value);
        }

        public ImageSource CloseButtonIconSource
        {
            get => (ImageSource)GetValue(CloseButtonIconSourceProperty);
            set => SetValue(CloseButtonIconSourceProperty, value);
        }

        public ICommand CloseButtonCommand
        {
            get => (ICommand)GetValue(CloseButtonCommandProperty);
            set => SetValue(CloseButtonCommandProperty, value);
        }

        /// <summary>
        /// The popup presents itself as the element to show, so IPopup callers get this view rather
        /// than the inner Content.
        /// </summary>
        public VisualElement View => this;

        /// <summary>
        /// Delegated to the inner content, which decides which of its elements receives
        /// accessibility focus when the popup appears.
        /// </summary>
        public VisualElement AccessibleFocusView => _popupContent.AccessibleFocusView;

        /// <summary>
        /// False unless a subclass sets it, since only subclasses can reach the protected setter.
        /// </summary>
        public bool CanBeDismissedWithAndroidBackButton { get; protected set; }

        /// <summary>
        /// Completes only when a subclass sets a result, exception or cancellation on
        /// TaskCompletionSource; nothing in this class completes it.
        /// </summary>
        public Task<object> ResultTask => TaskCompletionSource.Task;

        /// <summary>
        /// Created once per instance in the constructor and get-only, so each popup keeps its own
        /// source for life; Equals relies on this.
        /// </summary>
        protected TaskCompletionSource<object> TaskCompletionSource { get; }

        /// <summary>
        /// Subclasses must implement the reaction to dismissal; this class does nothing on
        /// dismissal itself and does not complete the task here.
        /// </summary>
        public abstract void Dismissed();

        /// <summary>
        /// Does nothing by default; subclasses override it to react when the popup has been shown.
        /// </summary>
        public virtual void Displayed()
        {}

        /// <summary>
        /// Pushes each property's current value, which at construction time is its default, because
        /// Xamarin.Forms raises no propertyChanged for defaults. Without this, for example,
        /// TitleFontSize would read 14 while the inner content never received 14 until the property
        /// changed.
        /// </summary>
        private void InitializeInternalPopup()
        {
            // The padding and the two spacing values belong to no single block, so they are sent
            // directly before the image, title, message and close button blocks.
            _popupContent.UpdateContainerImageTextPadding(ContainerImageTextPadding);
            _popupContent.UpdateImageTextSpacing(ImageTextSpacing);
            _popupContent.UpdateTitleMessageSpacing(TitleMessageSpacing);
            InitializeImage();
            InitializeTitle();
            InitializeMessage();
            InitializeCloseButton();
        }
        
        private void InitializeImage()
        {
            _popupContent.UpdateImageWidthRequest(ImageWidthRequest);
            _popupContent.UpdateImageHeightRequest(ImageHeightRequest);
            // Sent after both size requests, as in each block here, where sizes and styling come
            // before the content they apply to.
            _popupContent.UpdateImageSource(ImageSource);
        }
        
        private void InitializeTitle()
        {
            _popupContent.UpdateTitleFontFamily(TitleFontFamily);
            _popupContent.UpdateTitleFontAttributes(TitleFontAttributes);
            _popupContent.UpdateTitleFontSize(TitleFontSize);
            _popupContent.UpdateTitleTextColor(TitleTextColor);
            _popupContent.UpdateTitleHorizontalAlignment(TitleHorizontalAlignment);
            // Text is sent after its font, attributes, size, color and alignment, matching the
            // message block below.
            _popupContent.UpdateTitle(Title);
        }

        private void InitializeMessage()
        {
            _popupContent.UpdateMessageFontFamily(MessageFontFamily);
            _popupContent.UpdateMessageFontAttributes(MessageFontAttributes);
            _popupContent.UpdateMessageFontSize(MessageFontSize);
            _popupContent.UpdateMessageTextColor(MessageTextColor);
            _popupContent.UpdateMessageHorizontalAlignment(MessageHorizontalAlignment);
            _popupContent.UpdateMessage(Message);
        }
        
        /// <summary>
        /// Sends all eight close-button values, so at construction a null icon source and a null
        /// command reach the inner content as well.
        /// </summary>
        private void InitializeCloseButton()
        {
            _popupContent.UpdateCloseButtonWidthRequest(CloseButtonWidthRequest);
            _popupContent.UpdateCloseButtonHeightRequest(CloseButtonHeightRequest);
            _popupContent.UpdateCloseButtonMargin(CloseButtonMargin);
            _popupContent.UpdateCloseButtonPadding(CloseButtonPadding);
            _popupContent.UpdateCloseButtonIconWidthRequest(CloseButtonIconWidthRequest);
            _popupContent.UpdateCloseButtonIconHeightRequest(CloseButtonIconHeightRequest);
            _popupContent.UpdateCloseButtonIconSource(CloseButtonIconSource);
            _popupContent.UpdateCloseButtonCommand(CloseButtonCommand);
        }

        /// <summary>
        /// A constant hash stays consistent with Equals below, since two references count as equal
        /// only when they share a task source; every popup falls into the same hash bucket and
        /// hashed collections decide by Equals.
        /// </summary>
        public override int GetHashCode()
            => 0;

        /// <summary>
        /// Any IPopup argument is routed to the typed overload below; null and objects that are not
        /// IPopup give false.
        /// </summary>
        public override bool Equals(object obj)
            => obj is IPopup pop && Equals(pop);

        /// <summary>
        /// True only when both are AbstractImagePopup and share the same task source reference.
        /// That source is get-only and created in this class's constructor, so two separate
        /// instances never share it and a popup equals only itself; an IPopup of another type is
        /// never equal from this side.
        /// </summary>
        public virtual bool Equals(IPopup other)
            => other is AbstractImagePopup popup && TaskCompletionSource == popup.TaskCompletionSource;
    }
}

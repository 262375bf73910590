/*
 * Base class for action-sheet popups. It builds one inner content view that holds a title cell and
 * a list of child controls. Its bindable properties forward each new value straight to that title
 * cell through change callbacks. Each instance owns a TaskCompletionSource whose Task is the
 * popup's result, and subclasses complete it. Equality depends only on that completion source, and
 * the hash code is a constant. The constructor creates the completion source, then the content,
 * then copies the starting values to the title cell.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Popups.Internal;

namespace NormeZo.UIComponents.Views.Popups
{
    /// <summary>
    /// Because of ContentProperty, child views written inside this element in XAML are added to
    /// Controls, not assigned to Content.
    /// </summary>
    [ContentProperty(nameof(Controls))]
    public abstract class AbstractActionSheetPopup : UIContentView, IPopup, IEquatable<IPopup>
    {
        /// <summary>
        /// Created once in the constructor and assigned as Content. Every property-changed callback
        /// below casts the bindable back to this class and writes into this object's TitleCell.
        /// </summary>
        private readonly InternalActionSheetPopupContent _popupContent;

        /// <summary>
        /// The order matters. The completion source exists before anything can read ResultTask or
        /// call Equals. InitializeInternalPopup then copies the current property values, which are
        /// still defaults here, into the title cell. Change callbacks fire only when a value
        /// differs from the previous one, so an unchanged default would otherwise never reach the
        /// cell. For example, CloseButtonWidth stays at -1.0 and is copied here.
        /// </summary>
        protected AbstractActionSheetPopup() : base()
        {
            TaskCompletionSource = new TaskCompletionSource<object>();
            _popupContent = new InternalActionSheetPopupContent();
            Content = _popupContent;
            InitializeInternalPopup();
        }

        /// <summary>
        /// Hands out the title cell's own label view. Changes made to it directly bypass the Title*
        /// bindable properties, and a later change to one of those properties can overwrite them.
        /// </summary>
        public View TitleLabel
        {
            get => _popupContent.TitleCell.TitleLabel;
        }

        /// <summary>
        /// Forwards _popupContent.Controls, so views added through this property or through XAML
        /// children go into the inner content's list.
        /// </summary>
        public IList<View> Controls => _popupContent.Controls;

        /// <summary>
        /// Each bindable property below follows this pattern. The callback casts the bindable to
        /// this class and pushes newValue unchanged to the matching TitleCell member, with no
        /// validation or conversion.
        /// </summary>
        public static readonly BindableProperty HeaderBackgroundColorProperty =
            BindableProperty.Create(nameof(HeaderBackgroundColor), typeof(Color), typeof(AbstractActionSheetPopup), propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.BackgroundColor = (Color)newValue;
            });
        /// <summary>
        /// The title cell's BackgroundColor is changed only through this property's callback and at
        /// construction.
        /// </summary>
        public Color HeaderBackgroundColor
        {
            get => (Color)GetValue(HeaderBackgroundColorProperty);
            set => SetValue(HeaderBackgroundColorProperty, value);
        }

        /// <summary>
        /// Copied to the cell at construction and again on every change after that.
        /// </summary>
        public static readonly BindableProperty HeaderPaddingProperty =
            BindableProperty.Create(nameof(HeaderPadding), typeof(Thickness), typeof(AbstractActionSheetPopup), propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.Padding = (Thickness)newValue;
            });
        public Thickness HeaderPadding
        {
            get => (Thickness)GetValue(HeaderPaddingProperty);
            set => SetValue(HeaderPaddingProperty, value);
        }

        /// <summary>
        /// TitleStyle and the title text properties below are not copied in InitializeTitleCell.
        /// The cell receives them only when they change from their defaults.
        /// </summary>
        public static readonly BindableProperty TitleStyleProperty =
          BindableProperty.Create(nameof(TitleStyle), typeof(Style), typeof(AbstractActionSheetPopup), propertyChanged: (bindable, oldValue, newValue) =>
          {
              ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.TitleStyle = (Style)newValue;
          });
        public Style TitleStyle
        {
            get => (Style)GetValue(TitleStyleProperty);
            set => SetValue(TitleStyleProperty, value);
        }

        /// <summary>
        /// Only a change in value triggers the forward. Setting the same mode twice does nothing
        /// the second time.
        /// </summary>
        public static readonly BindableProperty TitleLineBreakModeProperty =
          BindableProperty.Create(nameof(TitleLineBreakMode), typeof(LineBreakMode), typeof(AbstractActionSheetPopup), propertyChanged: (bindable, oldValue, newValue) =>
          {
              ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.TitleLineBreakMode = (LineBreakMode)newValue;
          });
        public LineBreakMode TitleLineBreakMode
        {
            get => (LineBreakMode)GetValue(TitleLineBreakModeProperty);
            set => SetValue(TitleLineBreakModeProperty, value);
        }
        /// <summary>
        /// Cast to int on the way in. No range check is done here, so any int, including zero or
        /// negative values, goes straight to the cell.
        /// </summary>
        public static readonly BindableProperty TitleMaxLinesProperty =
            BindableProperty.Create(nameof(TitleMaxLines), typeof(int), typeof(AbstractActionSheetPopup), propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.TitleMaxLines = (int)newValue;
            });
        public int TitleMaxLines
        {
            get => (int)GetValue(TitleMaxLinesProperty);
            set => SetValue(TitleMaxLinesProperty, value);
        }

        /// <summary>
        /// A null font family is forwarded as null.
        /// </summary>
        public static readonly BindableProperty TitleFontFamilyProperty =
          BindableProperty.Create(nameof(TitleFontFamily), typeof(string), typeof(AbstractActionSheetPopup), propertyChanged: (bindable, oldValue, newValue) =>
          {
              ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.TitleFontFamily = (string)newValue;
          });

        public string TitleFontFamily
        {
            get => (string)GetValue(TitleFontFamilyProperty);
            set => SetValue(TitleFontFamilyProperty, value);
        }

        /// <summary>
        /// FontAttributes is a flags enum, so combined values such as Bold | Italic pass through as
        /// one value.
        /// </summary>
        public static readonly BindableProperty TitleFontAttributesProperty =
          BindableProperty.Create(nameof(TitleFontAttributes), typeof(FontAttributes), typeof(AbstractActionSheetPopup), propertyChanged: (bindable, oldValue, newValue) =>
          {
              ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.TitleFontAttributes = (FontAttributes)newValue;
          });

        public FontAttributes TitleFontAttributes
        {
            get => (FontAttributes)GetValue(TitleFontAttributesProperty);
            set => SetValue(TitleFontAttributesProperty, value);
        }

        /// <summary>
        /// The getter reports the 14.0 default, but the title cell is not given that value by this
        /// class. It receives a size only when the property changes to something other than 14.0,
        /// because InitializeTitleCell does not copy this one.
        /// </summary>
        public static readonly BindableProperty TitleFontSizeProperty =
          BindableProperty.Create(nameof(TitleFontSize), typeof(double), typeof(AbstractActionSheetPopup), 14.0, propertyChanged: (bindable, oldValue, newValue) =>
          {
              ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.TitleFontSize = (double)newValue;
          });

        public double TitleFontSize
        {
            get => (double)GetValue(TitleFontSizeProperty);
            set => SetValue(TitleFontSizeProperty, value);
        }

        /// <summary>
        /// Maps to TitleCell.TitleColor, a member with a different name from this property.
        /// </summary>
        public static readonly BindableProperty TitleTextColorProperty =
          BindableProperty.Create(nameof(TitleTextColor), typeof(Color), typeof(AbstractActionSheetPopup), propertyChanged: (bindable, oldValue, newValue) =>
          {
              ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.TitleColor = (Color)newValue;
          });

        public Color TitleTextColor
        {
            get => (Color)GetValue(TitleTextColorProperty);
            set => SetValue(TitleTextColorProperty, value);
        }

        /// <summary>
        /// Copied at construction and again on each change, so the cell starts with whatever value
        /// Title holds at that point.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
          BindableProperty.Create(nameof(Title), typeof(string), typeof(AbstractActionSheetPopup), propertyChanged: (bindable, oldValue, newValue) =>
          {
              ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.Title = (string)newValue;
          });

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Forwarded as given; the alignment takes effect only through the title cell.
        /// </summary>
        public static readonly BindableProperty TitleHorizontalTextAlignmentProperty =
          BindableProperty.Create(nameof(TitleHorizontalTextAlignment), typeof(TextAlignment), typeof(AbstractActionSheetPopup), propertyChanged: (bindable, oldValue, newValue) =>
          {
              ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.TitleHorizontalTextAlignment = (TextAlignment)newValue;
          });

        public TextAlignment TitleHorizontalTextAlignment
        {
            get => (TextAlignment)GetValue(TitleHorizontalTextAlignmentProperty);
            set => SetValue(TitleHorizontalTextAlignmentProperty, value);
        }

        /// <summary>
        /// Typed as Layout, so only layout views can be supplied. Null is forwarded as null.
        /// </summary>
        public static readonly BindableProperty TitleViewProperty =
          BindableProperty.Create(nameof(TitleView), typeof(Layout), typeof(AbstractActionSheetPopup), propertyChanged: (bindable, oldValue, newValue) =>
          {
              ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.TitleView = (Layout)newValue;
          });

        public Layout TitleView
        {
            get => (Layout)GetValue(TitleViewProperty);
            set => SetValue(TitleViewProperty, value);
        }

        /// <summary>
        /// Forwarded without checks. How the cell uses this height is decided there.
        /// </summary>
        public static readonly BindableProperty TitleViewHeightRequestProperty =
          BindableProperty.Create(nameof(TitleViewHeightRequest), typeof(double), typeof(AbstractActionSheetPopup), propertyChanged: (bindable, oldValue, newValue) =>
          {
              ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.TitleViewHeightRequest = (double)newValue;
          });

        public double TitleViewHeightRequest
        {
            get => (double)GetValue(TitleViewHeightRequestProperty);
            set => SetValue(TitleViewHeightRequestProperty, value);
        }

        /// <summary>
        /// The four close-button size properties default to -1.0. InitializeTitleCell pushes that
        /// -1.0 to the cell at construction, and later values go through the callback.
        /// </summary>
        public static readonly BindableProperty CloseButtonWidthProperty =
          BindableProperty.Create(nameof(CloseButtonWidth), typeof(double), typeof(AbstractActionSheetPopup), -1.0, propertyChanged: (bindable, oldValue, newValue) =>
          {
              ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.CloseButtonWidth = (double)newValue;
          });

        public double CloseButtonWidth
        {
            get => (double)GetValue(CloseButtonWidthProperty);
            set => SetValue(CloseButtonWidthProperty, value);
        }

        public static readonly BindableProperty CloseButtonHeightProperty =
          BindableProperty.Create(nameof(CloseButtonHeight), typeof(double), typeof(AbstractActionSheetPopup), -1.0, propertyChanged: (bindable, oldValue, newValue) =>
          {
              ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.CloseButtonHeight = (double)newValue;
          });

        public double CloseButtonHeight
        {
            get => (double)GetValue(CloseButtonHeightProperty);
            set => SetValue(CloseButtonHeightProperty, value);
        }

        public static readonly BindableProperty CloseButtonIconWidthProperty =
          BindableProperty.Create(nameof(CloseButtonIconWidth), typeof(double), typeof(AbstractActionSheetPopup), -1.0, propertyChanged: (bindable, oldValue, newValue) =>
          {
              ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.CloseButtonIconWidth = (double)newValue;
          });

        /// <summary>
        /// Same -1.0 default and the same construction-time copy as the button size.
        /// </summary>
        public double CloseButtonIconWidth
        {
            get => (double)GetValue(CloseButtonIconWidthProperty);
            set => SetValue(CloseButtonIconWidthProperty, value);
        }

        public static readonly BindableProperty CloseButtonIconHeightProperty =
          BindableProperty.Create(nameof(CloseButtonIconHeight), typeof(double), typeof(AbstractActionSheetPopup), -1.0, propertyChanged: (bindable, oldValue, newValue) =>
          {
              ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.CloseButtonIconHeight = (double)newValue;
          });

        public double CloseButtonIconHeight
        {
            get => (double)GetValue(CloseButtonIconHeightProperty);
            set => SetValue(CloseButtonIconHeightProperty, value);
        }

        /// <summary>
        /// Copied at construction (null at that point) and again on change.
        /// </summary>
        public static readonly BindableProperty CloseButtonIconSourceProperty =
          BindableProperty.Create(nameof(CloseButtonIconSource), typeof(ImageSource), typeof(AbstractActionSheetPopup), propertyChanged: (bindable, oldValue, newValue) =>
          {
              ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.CloseButtonIconSource = (ImageSource)newValue;
          });

        public ImageSource CloseButtonIconSource
        {
            get => (ImageSource)GetValue(CloseButtonIconSourceProperty);
            set => SetValue(CloseButtonIconSourceProperty, value);
        }

        /// <summary>
        /// This class does not complete the result task when the close button is used. Any such
        /// behaviour must come from the command assigned here or from a subclass.
        /// </summary>
        public static readonly BindableProperty CloseButtonCommandProperty =
          BindableProperty.Create(nameof(CloseButtonCommand), typeof(ICommand), typeof(AbstractActionSheetPopup), propertyChanged: (bindable, oldValue, newValue) =>
          {
              ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.CloseButtonCommand = (ICommand)newValue;
          });

        public ICommand CloseButtonCommand
        {
            get => (ICommand)GetValue(CloseButtonCommandProperty);
            set => SetValue(CloseButtonCommandProperty, value);
        }

        /// <summary>
        /// Not copied at construction; it reaches the cell only once it is set to a value different
        /// from the default.
        /// </summary>
        public static readonly BindableProperty CloseButtonAccessibilityNameProperty =
          BindableProperty.Create(nameof(CloseButtonAccessibilityName), typeof(string), typeof(AbstractActionSheetPopup), propertyChanged: (bindable, oldValue, newValue) =>
          {
              ((AbstractActionSheetPopup)bindable)._popupContent.TitleCell.CloseButtonAccessibilityName = (string)newValue;
          });
       
        public string CloseButtonAccessibilityName
        {
            get => (string)GetValue(CloseButtonAccessibilityNameProperty);
            set => SetValue(CloseButtonAccessibilityNameProperty, value);
        }

        /// <summary>
        /// Returns this popup itself, so a host that shows IPopup instances displays the whole
        /// view.
        /// </summary>
        public VisualElement View => this;

        /// <summary>
        /// Delegated to the title cell, so accessibility focus lands in the header, not in the
        /// controls.
        /// </summary>
        public VisualElement AccessibleFocusView => _popupContent.TitleCell.AccessibleFocusView;

        /// <summary>
        /// The same Task for the instance's whole life, because the completion source is set once
        /// in the constructor. Once a subclass completes it, the result is fixed. A second
        /// SetResult throws, and TrySetResult returns false.
        /// </summary>
        public Task<object> ResultTask => TaskCompletionSource.Task;

        /// <summary>
        /// False unless a subclass sets it, since the setter is protected.
        /// </summary>
        public bool CanBeDismissedWithAndroidBackButton { get; protected set; }

        /// <summary>
        /// Get-only and assigned only in the constructor. Subclasses complete it to deliver the
        /// result, and Equals uses its reference as the popup's identity.
        /// </summary>
        protected TaskCompletionSource<object> TaskCompletionSource { get; }

        /// <summary>
        /// Hook with an empty body; subclasses override it to react when the popup is shown.
        /// </summary>
        public virtual void Displayed()
        {
        }

        /// <summary>
        /// Every concrete subclass must implement this; the class does nothing itself when the
        /// popup is dismissed.
        /// </summary>
        public abstract void Dismissed();

        /// <summary>
        /// One step today: it exists so the constructor has a single initialisation call.
        /// </summary>
        void InitializeInternalPopup()
        {
            InitializeTitleCell();
        }

        /// <summary>
        /// Copies nine properties: header colour, padding, title, the four close-button sizes, the
        /// icon source and the command. The title style, font, colour, alignment, line and view
        /// properties, and the accessibility name, are skipped. They reach the cell only through
        /// their change callbacks.
        /// </summary>
        void InitializeTitleCell()
        {
            _popupContent.TitleCell.BackgroundColor = HeaderBackgroundColor;
            _popupContent.TitleCell.Padding = HeaderPadding;
            _popupContent.TitleCell.Title = Title;
            _popupContent.TitleCell.CloseButtonWidth = CloseButtonWidth;
            _popupContent.TitleCell.CloseButtonHeight = CloseButtonHeight;
            _popupContent.TitleCell.CloseButtonIconWidth = CloseButtonIconWidth;
            _popupContent.TitleCell.CloseButtonIconHeight = CloseButtonIconHeight;
            _popupContent.TitleCell.CloseButtonIconSource = CloseButtonIconSource;
            _popupContent.TitleCell.CloseButtonCommand = CloseButtonCommand;
        }

        /// <summary>
        /// Every instance returns 0. Equal popups therefore always share a hash code, but all
        /// popups fall in the same hash bucket, so hash-based lookups compare each entry through
        /// Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Anything that is not an IPopup, including null, gives false. Otherwise the call goes to
        /// the IPopup overload, where a subclass override applies.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is IPopup popup) && Equals(popup);
        }

        /// <summary>
        /// True only for another AbstractActionSheetPopup holding the same TaskCompletionSource
        /// reference. Each constructor creates its own source and the property cannot be
        /// reassigned, so two separate instances never compare equal. In effect, this is reference
        /// identity.
        /// </summary>
        public virtual bool Equals(IPopup other)
        {
            return (other is AbstractActionSheetPopup popup) && TaskCompletionSource == popup.TaskCompletionSource;
        }
    }
}

/*
 * Hosts any subclass popup inside an InternalPopupLayout that becomes its Content. Each bindable
 * property's change callback forwards the new value to that layout, while CustomContent and
 * Controls read and write the layout directly, with no bindable storage of their own. The popup's
 * result travels through a TaskCompletionSource created in the constructor and exposed as
 * ResultTask. That same TaskCompletionSource instance decides equality between popups. Displayed
 * is an empty hook, while Dismissed must be supplied by each subclass.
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
    /// Popup whose body is any view (CustomContent), with the controls (usually buttons) listed
    /// below it and an optional close button in the corner, shown once both its icon and its
    /// command are set. Subclasses complete TaskCompletionSource with the popup's result.
    /// </summary>
    [ContentProperty(nameof(Controls))]
    public abstract class AbstractCustomPopup : UIContentView, IPopup
    {
        /// <summary>
        /// Created once in the constructor and never replaced. Every property change callback below
        /// dereferences it, so it must exist before any of these properties is set.
        /// </summary>
        private readonly InternalPopupLayout _popupLayout;

        public static readonly BindableProperty CustomContentPaddingProperty = BindableProperty.Create(nameof(CustomContentPadding), typeof(Thickness), typeof(AbstractCustomPopup), default(Thickness), defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractCustomPopup)bindable)._popupLayout.UpdateInternalContentPadding((Thickness)newValue));

        public static readonly BindableProperty CloseButtonMarginProperty = BindableProperty.Create(nameof(CloseButtonMargin), typeof(Thickness), typeof(AbstractCustomPopup), default(Thickness), defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractCustomPopup)bindable)._popupLayout.UpdateCloseButtonMargin((Thickness)newValue));

        public static readonly BindableProperty CloseButtonPaddingProperty = BindableProperty.Create(nameof(CloseButtonPadding), typeof(Thickness), typeof(AbstractCustomPopup), default(Thickness), defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractCustomPopup)bindable)._popupLayout.UpdateCloseButtonPadding((Thickness)newValue));

        /// <summary>
        /// The icon and the command start null and are not pushed by the constructor, so the layout
        /// first hears of them when one is set to a non-null value.
        /// </summary>
        public static readonly BindableProperty CloseButtonIconSourceProperty = BindableProperty.Create(nameof(CloseButtonIconSource), typeof(ImageSource), typeof(AbstractCustomPopup), null, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractCustomPopup)bindable)._popupLayout.UpdateCloseButtonIconSource((ImageSource)newValue));

        public static readonly BindableProperty CloseButtonCommandProperty = BindableProperty.Create(nameof(CloseButtonCommand), typeof(ICommand), typeof(AbstractCustomPopup), null, defaultBindingMode: BindingMode.OneWay
            , propertyChanged: (bindable, oldValue, newValue) => ((AbstractCustomPopup)bindable)._popupLayout.UpdateCloseButtonCommand((ICommand)newValue));

        protected AbstractCustomPopup()
        {
            // There is one TaskCompletionSource per instance, created first. It can be completed
            // only once, so a popup yields a single result, and its identity is what Equals
            // compares.
            TaskCompletionSource = new TaskCompletionSource<object>();

            _popupLayout = new InternalPopupLayout();
            // From here on the layout is the popup's whole visual tree, and CustomContent and
            // Controls are held by it.
            Content = _popupLayout;

            // Change callbacks do not run for default values, so the defaults are pushed once.
            _popupLayout.UpdateInternalContentPadding(CustomContentPadding);
            _popupLayout.UpdateCloseButtonMargin(CloseButtonMargin);
            _popupLayout.UpdateCloseButtonPadding(CloseButtonPadding);
        }

        /// <summary>
        /// The popup's body, shown above the controls.
        /// </summary>
        public View CustomContent
        {
            // The body is kept only in the layout, not in a bindable property, so it cannot be the
            // target of a binding. A null body also leaves AccessibleFocusView null.
            get => _popupLayout.PopupContent;
            set => _popupLayout.PopupContent = value;
        }

        /// <summary>
        /// The views shown below the body, in order.
        /// </summary>
        public IList<View> Controls => _popupLayout.Controls;

        public Thickness CustomContentPadding
        {
            get => (Thickness)GetValue(CustomContentPaddingProperty);
            set => SetValue(CustomContentPaddingProperty, value);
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

        public VisualElement View => this;

        /// <summary>
        /// The body is where a screen reader starts reading.
        /// </summary>
        public VisualElement AccessibleFocusView => CustomContent;

        /// <summary>
        /// Stays false unless a subclass sets it, since only subclasses can write it.
        /// </summary>
        public bool CanBeDismissedWithAndroidBackButton { get; protected set; }

        public Task<object> ResultTask => TaskCompletionSource.Task;

        protected TaskCompletionSource<object> TaskCompletionSource { get; }

        /// <summary>
        /// Every concrete popup must supply this, whereas Displayed may be left as the empty
        /// default.
        /// </summary>
        public abstract void Dismissed();

        public virtual void Displayed()
        {}

        /// <summary>
        /// A constant hash stays consistent with Equals, which compares TaskCompletionSource
        /// references. Every popup falls in the same bucket of a hash-based collection.
        /// </summary>
        public override int GetHashCode()
            => 0;

        /// <summary>
        /// Null and objects that are not IPopup are never equal. Any IPopup goes to Equals(IPopup),
        /// which subclasses may override.
        /// </summary>
        public override bool Equals(object obj)
            => obj is IPopup pop && Equals(pop);

        /// <summary>
        /// Two popups are equal only if they share the same TaskCompletionSource.
        /// </summary>
        public virtual bool Equals(IPopup other)
            => other is AbstractCustomPopup popup && TaskCompletionSource == popup.TaskCompletionSource;
    }
}

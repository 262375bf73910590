/*
 * Wraps a text entry (MyEntry) with a title label, an optional title icon, a warning image, an
 * error message and an error icon, and exposes their settings as bindable properties. Most
 * properties have a change callback that copies the new value onto one inner control. The two
 * error-message properties instead recompute the message label together. The constructor copies
 * three defaults into the entry, sends typed text back into Text, and re-raises the entry's
 * Unfocused and Cleared events from this view. It raises no Focused event and offers only
 * FieldUnfocus for focus control.
 */
using System;
using System.Collections.Generic;
using NormeZo.Commons.Components;
using NormeZo.Commons.Components.Enum;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Behavior = Xamarin.Forms.Behavior;

namespace prinevio.Sources.Pages.Component
{
    /// <summary>
    /// A titled text field: an optional icon before the title, a warning icon after it, the error
    /// message under it and the entry, with an error icon beside it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntrySelector : StackLayout
    {
        /// <summary>
        /// Two-way: typing sets Text through the TextChanged handler, and Text pushes back into
        /// MyEntry.Text. There is no loop, because the callback is skipped when the value does not
        /// change.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(EntrySelector), default(string), BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).MyEntry.Text = (string)newValue);

        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create(nameof(Label), typeof(string), typeof(EntrySelector), default(string), propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).MyLabel.Text = (string)newValue);

        /// <summary>
        /// What a screen reader says for the title, in place of its text.
        /// </summary>
        public static readonly BindableProperty AccessibleLabelProperty =
            BindableProperty.Create(nameof(AccessibleLabel), typeof(string), typeof(EntrySelector), default(string), propertyChanged: (bindable, oldValue, newValue) => AutomationProperties.SetName(((EntrySelector)bindable).MyLabel, (string)newValue));

        /// <summary>
        /// Callbacks run only on a change, so a default here is never pushed; until a property is
        /// set, each inner control keeps its XAML value.
        /// </summary>
        public static readonly BindableProperty LabelIconSourceProperty =
            BindableProperty.Create(nameof(LabelIconSource), typeof(ImageSource), typeof(EntrySelector), default(ImageSource), propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).MyLabelIcon.Source = (ImageSource)newValue);

        /// <summary>
        /// -1 is the Xamarin.Forms value for no size request, so the default asks for nothing.
        /// Because a default is never pushed, the icon keeps its XAML size until a width is set.
        /// </summary>
        public static readonly BindableProperty LabelIconWidthProperty =
            BindableProperty.Create(nameof(LabelIconWidth), typeof(double), typeof(EntrySelector), -1d, propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).MyLabelIcon.WidthRequest = (double)newValue);

        public static readonly BindableProperty LabelIconHeightProperty =
            BindableProperty.Create(nameof(LabelIconHeight), typeof(double), typeof(EntrySelector), -1d, propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).MyLabelIcon.HeightRequest = (double)newValue);

        /// <summary>
        /// Visibility is separate from LabelIconSource, so assigning a source alone does not show
        /// the icon.
        /// </summary>
        public static readonly BindableProperty IsLabelIconVisibleProperty =
            BindableProperty.Create(nameof(IsLabelIconVisible), typeof(bool), typeof(EntrySelector), false, propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).MyLabelIcon.IsVisible = (bool)newValue);

        /// <summary>
        /// Likewise, the warning image shows only once this is true, whatever WarningIconSource
        /// holds.
        /// </summary>
        public static readonly BindableProperty WarningIconIsVisibleProperty =
            BindableProperty.Create(nameof(WarningIconIsVisible), typeof(bool), typeof(EntrySelector), false, propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).MyWarningImage.IsVisible = (bool)newValue);

        public static readonly BindableProperty WarningIconSourceProperty =
            BindableProperty.Create(nameof(WarningIconSource), typeof(ImageSource), typeof(EntrySelector), default(ImageSource), propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).MyWarningImage.Source = (ImageSource)newValue);

        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(EntrySelector), default(string), propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).MyEntry.Placeholder = (string)newValue);

        /// <summary>
        /// Goes to the entry's AccessiblePlaceholder, not to any property of this view.
        /// </summary>
        public static readonly BindableProperty AccessiblePlaceholderProperty =
            BindableProperty.Create(nameof(AccessiblePlaceholder), typeof(string), typeof(EntrySelector), default(string), propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).MyEntry.AccessiblePlaceholder = (string)newValue);

        /// <summary>
        /// The message shows while ShowErrorMessage is true and the message is not blank.
        /// </summary>
        public static readonly BindableProperty ErrorMessageProperty =
            BindableProperty.Create(nameof(ErrorMessage), typeof(string), typeof(EntrySelector), default(string), propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).UpdateErrorMessage());

        /// <summary>
        /// Default true, so setting only ErrorMessage shows the message; setting this false hides
        /// the message and keeps its text.
        /// </summary>
        public static readonly BindableProperty ShowErrorMessageProperty =
            BindableProperty.Create(nameof(ShowErrorMessage), typeof(bool), typeof(EntrySelector), true, propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).UpdateErrorMessage());

        /// <summary>
        /// The error icon is independent of the message and follows only this flag.
        /// </summary>
        public static readonly BindableProperty ShowErrorIconProperty =
            BindableProperty.Create(nameof(ShowErrorIcon), typeof(bool), typeof(EntrySelector), false, propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).MyErrorIcon.IsVisible = (bool)newValue);

        /// <summary>
        /// Passed to the entry, for example Keyboard.Numeric for a digits-only field; the
        /// Keyboard.Default default itself is never pushed.
        /// </summary>
        public static readonly BindableProperty KeyboardProperty =
            BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(EntrySelector), Keyboard.Default, propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).MyEntry.Keyboard = (Keyboard)newValue);

        /// <summary>
        /// Masks the entry's displayed text; the string bound to Text is unchanged.
        /// </summary>
        public static readonly BindableProperty IsPasswordProperty =
            BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(EntrySelector), false, propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).MyEntry.IsPassword = (bool)newValue);

        /// <summary>
        /// The constructor copies the defaults of this property and the next two into the entry,
        /// because a default never triggers its callback.
        /// </summary>
        public static readonly BindableProperty ClearButtonModeProperty =
            BindableProperty.Create(nameof(ClearButtonMode), typeof(ClearButtonMode), typeof(EntrySelector), ClearButtonMode.WHILE_EDITING, propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).MyEntry.ClearButtonMode = (ClearButtonMode)newValue);

        public static readonly BindableProperty IsSuggestionEnabledProperty =
            BindableProperty.Create(nameof(IsSuggestionEnabled), typeof(bool), typeof(EntrySelector), true, propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).MyEntry.IsSuggestionEnabled = (bool)newValue);

        public static readonly BindableProperty ReturnKeyTypeProperty =
            BindableProperty.Create(nameof(ReturnKeyType), typeof(ReturnKeyType), typeof(EntrySelector), ReturnKeyType.Default, propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).MyEntry.ReturnKeyType = (ReturnKeyType)newValue);

        /// <summary>
        /// Replaces the entry's whole Style, so setters from an earlier style are not merged in.
        /// </summary>
        public static readonly BindableProperty EntryStyleProperty =
            BindableProperty.Create(nameof(EntryStyle), typeof(Style), typeof(EntrySelector), default(Style), propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).MyEntry.Style = (Style)newValue);

        /// <summary>
        /// Maps to the entry's Disabled property rather than to IsEnabled of this layout.
        /// </summary>
        public static readonly BindableProperty DisabledProperty =
            BindableProperty.Create(nameof(Disabled), typeof(bool), typeof(EntrySelector), false, propertyChanged: (bindable, oldValue, newValue) => ((EntrySelector)bindable).MyEntry.Disabled = (bool)newValue);

        /// <summary>
        /// Re-raised with this view as sender, so handlers never get MyEntry; no Focused event is
        /// offered.
        /// </summary>
        public event EventHandler<FocusEventArgs> Unfocused;

        /// <summary>
        /// Raised when the entry's clear button empties it.
        /// </summary>
        public event EventHandler Cleared;

        public EntrySelector()
        {
            // Must run first, because it creates MyEntry and the other named controls that the
            // lines below and all change callbacks use.
            InitializeComponent();

            // Example: ClearButtonMode is WHILE_EDITING unless the page sets it. Without this line
            // the entry would keep its own default instead, because the property's callback only
            // runs on a change. XAML attributes on this view are applied after the constructor, so
            // they still override these values through the callbacks.
            MyEntry.ClearButtonMode = ClearButtonMode;
            MyEntry.IsSuggestionEnabled = IsSuggestionEnabled;
            MyEntry.ReturnKeyType = ReturnKeyType;
            // Typing flows back into Text, which the view model binds two-way.
            MyEntry.TextChanged += (sender, e) => Text = e.NewTextValue;
            MyEntry.Unfocused += (sender, e) => Unfocused?.Invoke(this, e);
            MyEntry.Cleared += (sender, e) => Cleared?.Invoke(this, e);
        }

        /// <summary>
        /// Only unfocusing is offered; there is no matching focus method here.
        /// </summary>
        public void FieldUnfocus()
        {
            MyEntry.Unfocus();
        }

        /// <summary>
        /// Both error properties call this so the label follows the pair. The text is assigned even
        /// while the label is hidden, so turning ShowErrorMessage back on shows the message without
        /// setting it again.
        /// </summary>
        private void UpdateErrorMessage()
        {
            MyErrorMessage.Text = ErrorMessage;
            MyErrorMessage.IsVisible = ShowErrorMessage && !string.IsNullOrWhiteSpace(ErrorMessage);
        }

        #region Properties

        /// <summary>
        /// These wrappers only call GetValue and SetValue. Bindings and XAML set the bindable
        /// properties directly and bypass the wrappers, so any extra logic belongs in the change
        /// callbacks.
        /// </summary>
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public string AccessibleLabel
        {
            get => (string)GetValue(AccessibleLabelProperty);
            set => SetValue(AccessibleLabelProperty, value);
        }

        public ImageSource LabelIconSource
        {
            get => (ImageSource)GetValue(LabelIconSourceProperty);
            set => SetValue(LabelIconSourceProperty, value);
        }

        public double LabelIconWidth
        {
            get => (double)GetValue(LabelIconWidthProperty);
            set => SetValue(LabelIconWidthProperty, value);
        }

        public double LabelIconHeight
        {
            get => (double)GetValue(LabelIconHeightProperty);
            set => SetValue(LabelIconHeightProperty, value);
        }

        public bool IsLabelIconVisible
        {
            get => (bool)GetValue(IsLabelIconVisibleProperty);
            set => SetValue(IsLabelIconVisibleProperty, value);
        }

        public bool WarningIconIsVisible
        {
            get => (bool)GetValue(WarningIconIsVisibleProperty);
            set => SetValue(WarningIconIsVisibleProperty, value);
        }

        public ImageSource WarningIconSource
        {
            get => (ImageSource)GetValue(WarningIconSourceProperty);
            set => SetValue(WarningIconSourceProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public string AccessiblePlaceholder
        {
            get => (string)GetValue(AccessiblePlaceholderProperty);
            set => SetValue(AccessiblePlaceholderProperty, value);
        }

        public string ErrorMessage
        {
            get => (string)GetValue(ErrorMessageProperty);
            set => SetValue(ErrorMessageProperty, value);
        }

        public bool ShowErrorMessage
        {
            get => (bool)GetValue(ShowErrorMessageProperty);
            set => SetValue(ShowErrorMessageProperty, value);
        }

        public bool ShowErrorIcon
        {
            get => (bool)GetValue(ShowErrorIconProperty);
            set => SetValue(ShowErrorIconProperty, value);
        }

        public Keyboard Keyboard
        {
            get => (Keyboard)GetValue(KeyboardProperty);
            set => SetValue(KeyboardProperty, value);
        }

        public bool IsPassword
        {
            get => (bool)GetValue(IsPasswordProperty);
            set => SetValue(IsPasswordProperty, value);
        }

        public ClearButtonMode ClearButtonMode
        {
            get => (ClearButtonMode)GetValue(ClearButtonModeProperty);
            set => SetValue(ClearButtonModeProperty, value);
        }

        public bool IsSuggestionEnabled
        {
            get => (bool)GetValue(IsSuggestionEnabledProperty);
            set => SetValue(IsSuggestionEnabledProperty, value);
        }

        public ReturnKeyType ReturnKeyType
        {
            get => (ReturnKeyType)GetValue(ReturnKeyTypeProperty);
            set => SetValue(ReturnKeyTypeProperty, value);
        }

        public Style EntryStyle
        {
            get => (Style)GetValue(EntryStyleProperty);
            set => SetValue(EntryStyleProperty, value);
        }

        public bool Disabled
        {
            get => (bool)GetValue(DisabledProperty);
            set => SetValue(DisabledProperty, value);
        }

        /// <summary>
        /// The inner entry's own behaviors; validators are added to this list.
        /// </summary>
        public IList<Behavior> EntryBehaviors => MyEntry.Behaviors;

        #endregion
    }
}

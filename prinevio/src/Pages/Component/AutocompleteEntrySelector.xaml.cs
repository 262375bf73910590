/*
 * Wraps an autocompleting entry (MyEntry) with a title label, a warning image, an error message
 * and an error icon, and exposes their settings as bindable properties. Most properties have a
 * change callback that copies the new value straight onto one inner control, so the inner controls
 * hold the real state. The two error-message properties instead recompute the message label
 * together. In the other direction, the constructor sends typed text into Text and re-raises the
 * entry's focus, clear, search-text and suggestion-visibility events from this view. Lifecycle,
 * focus and suggestion calls are passed straight to the entry.
 */
using System;
using System.Collections.Generic;
using NormeZo.Commons.Components.FieldAutocompletion;
using NormeZo.Commons.Components.FieldAutocompletion.AutocompletionWithIcon.CellViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Behavior = Xamarin.Forms.Behavior;

namespace prinevio.Sources.Pages.Component
{
    /// <summary>
    /// A titled text field that proposes suggestions while typing. The suggestion list is shown in
    /// SuggestionsListContainer, lined up on SuggestionsXReference. The page calls OnAppearing,
    /// OnDisappearing and Dispose.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutocompleteEntrySelector : StackLayout, IDisposable
    {
        /// <summary>
        /// Typing sets Text through the TextChanged handler, and Text pushes back into
        /// MyEntry.Text. This does not loop, because Xamarin.Forms skips the callback when the new
        /// value equals the old one, and an unchanged Entry.Text raises no TextChanged.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(AutocompleteEntrySelector), default(string), BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => ((AutocompleteEntrySelector)bindable).MyEntry.Text = (string)newValue);

        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create(nameof(Label), typeof(string), typeof(AutocompleteEntrySelector), default(string), propertyChanged: (bindable, oldValue, newValue) => ((AutocompleteEntrySelector)bindable).MyLabel.Text = (string)newValue);

        /// <summary>
        /// Callbacks run only on a change, so defaults here (false, null, 0) are never pushed.
        /// Until a property is set, its inner control keeps whatever its XAML gives it.
        /// </summary>
        public static readonly BindableProperty WarningIconIsVisibleProperty =
            BindableProperty.Create(nameof(WarningIconIsVisible), typeof(bool), typeof(AutocompleteEntrySelector), false, propertyChanged: (bindable, oldValue, newValue) => ((AutocompleteEntrySelector)bindable).MyWarningImage.IsVisible = (bool)newValue);

        public static readonly BindableProperty WarningIconSourceProperty =
            BindableProperty.Create(nameof(WarningIconSource), typeof(ImageSource), typeof(AutocompleteEntrySelector), default(ImageSource), propertyChanged: (bindable, oldValue, newValue) => ((AutocompleteEntrySelector)bindable).MyWarningImage.Source = (ImageSource)newValue);

        /// <summary>
        /// The message shows while ShowErrorMessage is true and the message is not blank.
        /// </summary>
        public static readonly BindableProperty ErrorMessageProperty =
            BindableProperty.Create(nameof(ErrorMessage), typeof(string), typeof(AutocompleteEntrySelector), default(string), propertyChanged: (bindable, oldValue, newValue) => ((AutocompleteEntrySelector)bindable).UpdateErrorMessage());

        /// <summary>
        /// Default true, so setting only ErrorMessage is enough to show a message; setting this
        /// false hides the message without losing its text.
        /// </summary>
        public static readonly BindableProperty ShowErrorMessageProperty =
            BindableProperty.Create(nameof(ShowErrorMessage), typeof(bool), typeof(AutocompleteEntrySelector), true, propertyChanged: (bindable, oldValue, newValue) => ((AutocompleteEntrySelector)bindable).UpdateErrorMessage());

        public static readonly BindableProperty ShowErrorIconProperty =
            BindableProperty.Create(nameof(ShowErrorIcon), typeof(bool), typeof(AutocompleteEntrySelector), false, propertyChanged: (bindable, oldValue, newValue) => ((AutocompleteEntrySelector)bindable).MyErrorIcon.IsVisible = (bool)newValue);

        public static readonly BindableProperty EntryStyleProperty =
            BindableProperty.Create(nameof(EntryStyle), typeof(Style), typeof(AutocompleteEntrySelector), default(Style), propertyChanged: (bindable, oldValue, newValue) => ((AutocompleteEntrySelector)bindable).MyEntry.Style = (Style)newValue);

        /// <summary>
        /// Maps to the entry's own Disabled property, not to IsEnabled of this layout.
        /// </summary>
        public static readonly BindableProperty DisabledProperty =
            BindableProperty.Create(nameof(Disabled), typeof(bool), typeof(AutocompleteEntrySelector), false, propertyChanged: (bindable, oldValue, newValue) => ((AutocompleteEntrySelector)bindable).MyEntry.Disabled = (bool)newValue);

        /// <summary>
        /// Handed to the entry as is; this view never calls the provider itself.
        /// </summary>
        public static readonly BindableProperty SuggestionsProviderProperty =
            BindableProperty.Create(nameof(SuggestionsProvider), typeof(SuggestionProviderDelegate), typeof(AutocompleteEntrySelector), default(SuggestionProviderDelegate), propertyChanged: (bindable, oldValue, newValue) => ((AutocompleteEntrySelector)bindable).MyEntry.SuggestionsProvider = (SuggestionProviderDelegate)newValue);

        public static readonly BindableProperty SuggestionsXReferenceProperty =
            BindableProperty.Create(nameof(SuggestionsXReference), typeof(VisualElement), typeof(AutocompleteEntrySelector), default(VisualElement), propertyChanged: (bindable, oldValue, newValue) => ((AutocompleteEntrySelector)bindable).MyEntry.SuggestionsXReference = (VisualElement)newValue);

        /// <summary>
        /// Because the default 0 is never pushed, the entry keeps its own width setting until this
        /// is assigned.
        /// </summary>
        public static readonly BindableProperty SuggestionsWidthProperty =
            BindableProperty.Create(nameof(SuggestionsWidth), typeof(double), typeof(AutocompleteEntrySelector), 0d, propertyChanged: (bindable, oldValue, newValue) => ((AutocompleteEntrySelector)bindable).MyEntry.SuggestionsWidth = (double)newValue);

        public static readonly BindableProperty SuggestionsListContainerProperty =
            BindableProperty.Create(nameof(SuggestionsListContainer), typeof(AbsoluteLayout), typeof(AutocompleteEntrySelector), default(AbsoluteLayout), propertyChanged: (bindable, oldValue, newValue) => ((AutocompleteEntrySelector)bindable).MyEntry.SuggestionsListContainer = (AbsoluteLayout)newValue);

        /// <summary>
        /// Focused, Unfocused and Cleared are re-raised with this view as sender, so handlers never
        /// receive MyEntry itself.
        /// </summary>
        public event EventHandler<FocusEventArgs> Focused;

        public event EventHandler<FocusEventArgs> Unfocused;

        public event EventHandler Cleared;

        /// <summary>
        /// These two events carry no sender; the visibility flag is forwarded unchanged.
        /// </summary>
        public event Action SearchTextChanged;

        public event Action<bool> SuggestionsVisibilityChanged;

        public AutocompleteEntrySelector()
        {
            // Must run before the wiring below, because it creates MyEntry and the other named
            // controls.
            InitializeComponent();

            // The suggestions are employer names with an icon.
            MyEntry.SuggestionsCellViews = new AutocompletionWithIconCellViews();
            // Typed text flows into Text, so a two-way binding updates its source on each
            // keystroke.
            MyEntry.TextChanged += (sender, e) => Text = e.NewTextValue;
            MyEntry.Focused += (sender, e) => Focused?.Invoke(this, e);
            MyEntry.Unfocused += (sender, e) => Unfocused?.Invoke(this, e);
            MyEntry.Cleared += (sender, e) => Cleared?.Invoke(this, e);
            MyEntry.SearchTextChanged += () => SearchTextChanged?.Invoke();
            MyEntry.SuggestionsVisibilityChanged += isVisible => SuggestionsVisibilityChanged?.Invoke(isVisible);
        }

        /// <summary>
        /// True while the entry has the focus, as the suggestion list sees it.
        /// </summary>
        public new bool IsFocused => MyEntry.IsFocused;

        /// <summary>
        /// Not bindable: reads and writes go straight to the entry, and this view raises no change
        /// notification for them.
        /// </summary>
        public bool SuggestionIsVisible
        {
            get => MyEntry.SuggestionsIsVisible;
            set => MyEntry.SuggestionsIsVisible = value;
        }

        /// <summary>
        /// Lifecycle calls are forwarded as is; the page has to make them, since this view does not
        /// hook page events itself.
        /// </summary>
        public void OnAppearing()
        {
            MyEntry.OnAppearing();
        }

        public void OnDisappearing()
        {
            MyEntry.OnDisappearing();
        }

        public void FieldFocus()
        {
            MyEntry.Focus();
        }

        public void FieldUnfocus()
        {
            MyEntry.Unfocus();
        }

        public void ClearSuggestions()
        {
            MyEntry.ClearSuggestions();
        }

        /// <summary>
        /// Disposal is delegated wholly to the entry; the page must call it, because nothing here
        /// calls it.
        /// </summary>
        public void Dispose()
        {
            MyEntry.Dispose();
        }

        /// <summary>
        /// Both error properties call this so the label follows the pair. The text is assigned even
        /// while the label is hidden, so switching ShowErrorMessage back to true shows the message
        /// without setting it again.
        /// </summary>
        private void UpdateErrorMessage()
        {
            MyErrorMessage.Text = ErrorMessage;
            MyErrorMessage.IsVisible = ShowErrorMessage && !string.IsNullOrWhiteSpace(ErrorMessage);
        }

        #region Properties

        /// <summary>
        /// These wrappers only call GetValue and SetValue. Bindings and XAML set the bindable
        /// properties directly and skip the wrappers, so any logic belongs in the change callbacks
        /// above.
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

        public SuggestionProviderDelegate SuggestionsProvider
        {
            get => (SuggestionProviderDelegate)GetValue(SuggestionsProviderProperty);
            set => SetValue(SuggestionsProviderProperty, value);
        }

        public VisualElement SuggestionsXReference
        {
            get => (VisualElement)GetValue(SuggestionsXReferenceProperty);
            set => SetValue(SuggestionsXReferenceProperty, value);
        }

        public double SuggestionsWidth
        {
            get => (double)GetValue(SuggestionsWidthProperty);
            set => SetValue(SuggestionsWidthProperty, value);
        }

        public AbsoluteLayout SuggestionsListContainer
        {
            get => (AbsoluteLayout)GetValue(SuggestionsListContainerProperty);
            set => SetValue(SuggestionsListContainerProperty, value);
        }

        /// <summary>
        /// The inner entry's own behaviors; validators are added to this list.
        /// </summary>
        public IList<Behavior> EntryBehaviors => MyEntry.Behaviors;

        #endregion
    }
}

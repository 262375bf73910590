/*
 * A Xamarin.Forms composite control that wraps an entry for amounts together with a label, an
 * optional sub-label and an error message. While the inner entry has focus it shows the
 * unformatted amount. When it loses focus it shows the formatted amount, writes the unformatted
 * value back into the bindable Text property, and then raises this control's Unfocused event. Text
 * set from outside follows the same rule: it is formatted or unformatted depending on whether the
 * entry is focused. The other bindable properties copy their values onto the inner label,
 * sub-label, error message or entry, either through change callbacks or through bindings.
 */
using FFImageLoading.Forms;
using NormeZo.Commons.Components;
using NormeZo.Commons.Components.Enum;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Behavior = Xamarin.Forms.Behavior;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Component.Utils;
using System.Collections.Generic;
using System;

namespace prinevio.Sources.Pages.Component {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AmountField: StackLayout {

        /// <summary>
        /// Starts with an empty delegate so it can be raised without a null check when no handler
        /// is attached.
        /// </summary>
        public event EventHandler<FocusEventArgs> Unfocused = delegate { };

        public AmountField() {

            InitializeComponent();

            MyEntry.Focused += (sender, e) => {
                // Switching to the unformatted form on focus lets the user edit the plain value
                // instead of the formatted string.
                MyEntry.Text = AmountFieldUtils.UnformatAmount(MyEntry.Text);
            };

            MyEntry.Unfocused += (sender, e) => {
                // The order matters: the entry text is formatted first, and Text is then derived
                // by unformatting that formatted string, so Text always holds the unformatted
                // form.
                MyEntry.Text = AmountFieldUtils.FormatAmount(MyEntry.Text);
                // Setting Text runs TextProperty's propertyChanging callback, which rewrites
                // MyEntry.Text again, formatted or unformatted according to MyEntry.IsFocused at
                // that moment.
                Text = AmountFieldUtils.UnformatAmount(MyEntry.Text);
                // Raised only after Text is updated, so handlers read the new unformatted value.
                Unfocused(this, e);
            };

            MyEntry.Completed += (sender, e) => {
                // Pressing return drops focus, so formatting and the Text update happen in the
                // Unfocused handler above and not in a second place.
                MyEntry.Unfocus();
            };

            // The entry binds to this control, so Placeholder and IsSuggestionEnabled reach it
            // through these bindings instead of through change callbacks.
            MyEntry.BindingContext = this;
            MyEntry.SetBinding(Entry.PlaceholderProperty, "Placeholder");
            MyEntry.SetBinding(ZaltevanEntry.IsSuggestionEnabledProperty, "IsSuggestionEnabled");
        }

        /// <summary>
        /// Lets callers leave the field from code, which triggers the same unfocus handling as the
        /// user leaving it.
        /// </summary>
        public void FieldUnfocus() {
            MyEntry.Unfocus();
        }

        public string ErrorMessage {
            get { return (string)GetValue(ErrorMessageProperty); }
            set { SetValue(ErrorMessageProperty, value); }
        }

        public bool ShowErrorMessage {
            get { return (bool)GetValue(ShowErrorMessageProperty); }
            set { SetValue(ShowErrorMessageProperty, value); }
        }

        public string Label {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public string SubLabel {
            get { return (string)GetValue(SubLabelProperty); }
            set { SetValue(SubLabelProperty, value); }
        }

        public string Text {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string Placeholder {
            get { return (string)GetValue(PlaceholderProperty); }
            set { SetValue(PlaceholderProperty, value); }
        }

        public bool IsSuggestionEnabled {
            get { return (bool)GetValue(IsSuggestionEnabledProperty); }
            set { SetValue(IsSuggestionEnabledProperty, value); }
        }

        public Keyboard Keyboard {
            get { return (Keyboard)GetValue(KeyboardProperty); }
            set { SetValue(KeyboardProperty, value); }
        }

        public ReturnKeyType ReturnKeyType {
            get { return (ReturnKeyType)GetValue(ReturnKeyTypeProperty); }
            set { SetValue(ReturnKeyTypeProperty, value); }
        }

        public Style EntryStyle {
            get { return (Style)GetValue(EntryStyleProperty); }
            set { SetValue(EntryStyleProperty, value); }
        }

        public IList<Behavior> EntryBehaviors {
            // Returns the inner entry's behaviors collection, so behaviors added here attach to
            // the entry rather than to this layout; there is no setter, and callers add to the
            // list.
            get { return (IList<Behavior>)MyEntry.GetValue(Xamarin.Forms.VisualElement.BehaviorsProperty); }
        }

        /// <summary>
        /// TwoWay by default, so the unformatted value written on unfocus flows back to a bound
        /// source. The callback runs before the new value is stored and only changes what the entry
        /// displays; the stored Text stays newValue as given.
        /// </summary>
        public readonly static BindableProperty TextProperty = BindableProperty.Create(propertyName: "Text", returnType: typeof(string), declaringType: typeof(AmountField), defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay, propertyChanging: (bindable, oldValue, newValue) => {

            var newTextValue = (string)newValue;

            var amountField = (AmountField)bindable;

            // A value set while the user is editing is shown unformatted, and any other value is
            // shown formatted.
            if (amountField.MyEntry.IsFocused) {

                newTextValue = AmountFieldUtils.UnformatAmount(newTextValue);
                amountField.MyEntry.Text = newTextValue;

            } else {

                newTextValue = AmountFieldUtils.FormatAmount(newTextValue);
                amountField.MyEntry.Text = newTextValue;

            }
        });

        /// <summary>
        /// Has no callback; the value reaches the entry through the binding set in the constructor.
        /// </summary>
        public readonly static BindableProperty PlaceholderProperty = BindableProperty.Create(propertyName: "Placeholder", returnType: typeof(string), declaringType: typeof(AmountField), defaultValue: string.Empty);

        public readonly static BindableProperty IsSuggestionEnabledProperty = BindableProperty.Create(propertyName: "IsSuggestionEnabled", returnType: typeof(bool), declaringType: typeof(AmountField), defaultValue: true);

        /// <summary>
        /// These callbacks run only when a value changes, so until a property is set the inner
        /// controls keep whatever their XAML gives them rather than the default.
        /// </summary>
        public readonly static BindableProperty LabelProperty = BindableProperty.Create(propertyName: "Label", returnType: typeof(string), declaringType: typeof(AmountField), defaultValue: string.Empty, propertyChanging: (bindable, oldValue, newValue) => {
            var amountField = (AmountField)bindable;
            amountField.MyLabel.Text = (string)newValue;
        });

        public readonly static BindableProperty SubLabelProperty = BindableProperty.Create(propertyName: "SubLabel", returnType: typeof(string), declaringType: typeof(AmountField), defaultValue: string.Empty, propertyChanging: (bindable, oldValue, newValue) => {
            var amountField = (AmountField)bindable;
            amountField.MySubLabel.Text = (string)newValue;
            // The sub-label is hidden when the new value is null, empty or whitespace.
            amountField.MySubLabel.IsVisible = !string.IsNullOrWhiteSpace((string)newValue);
        });

        public readonly static BindableProperty ErrorMessageProperty = BindableProperty.Create(propertyName: "ErrorMessage", returnType: typeof(string), declaringType: typeof(AmountField), defaultValue: string.Empty, propertyChanging: (bindable, oldValue, newValue) => {
            var amountField = (AmountField)bindable;
            amountField.MyErrorMessage.Text = (string)newValue;
        });

        /// <summary>
        /// Visibility is controlled separately from the message text, so setting ErrorMessage alone
        /// does not show it.
        /// </summary>
        public readonly static BindableProperty ShowErrorMessageProperty = BindableProperty.Create(propertyName: "ShowErrorMessage", returnType: typeof(bool), declaringType: typeof(AmountField), defaultValue: false, propertyChanging: (bindable, oldValue, newValue) => {
            var amountField = (AmountField)bindable;
            amountField.MyErrorMessage.IsVisible = (bool)newValue;
        });

        public readonly static BindableProperty KeyboardProperty = BindableProperty.Create(propertyName: "Keyboard", returnType: typeof(Keyboard), declaringType: typeof(AmountField), defaultValue: Keyboard.Default, propertyChanging: (bindable, oldValue, newValue) => {
            var amountField = (AmountField)bindable;
            amountField.MyEntry.Keyboard = (Keyboard)newValue;
        });

        public readonly static BindableProperty ReturnKeyTypeProperty = BindableProperty.Create(propertyName: "ReturnKeyType", returnType: typeof(ReturnKeyType), declaringType: typeof(AmountField), defaultValue: ReturnKeyType.Default, propertyChanging: (bindable, oldValue, newValue) => {
            var amountField = (AmountField)bindable;
            amountField.MyEntry.ReturnKeyType = (ReturnKeyType)newValue;
        });

        /// <summary>
        /// A null style passed here is assigned to the entry as it is.
        /// </summary>
        public readonly static BindableProperty EntryStyleProperty = BindableProperty.Create(propertyName: "EntryStyle", returnType: typeof(Style), declaringType: typeof(AmountField), defaultValue: null, propertyChanging: (bindable, oldValue, newValue) => {
            var amountField = (AmountField)bindable;
            amountField.MyEntry.Style = (Style)newValue;
        });
    }
}

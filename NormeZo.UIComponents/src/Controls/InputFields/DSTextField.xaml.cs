/*
 * Wraps a single-line entry, InputField, in the shared DSInputField chrome and adds optional
 * validation. Bindable properties forward their values to InputField from property-changed
 * callbacks, and Input_TextChanged copies typed text back into Text. Two caller-supplied
 * ValidatorDelegate functions run on the current Text, one after every edit and one when focus
 * leaves, and each result goes to UpdateMessage before the colors are refreshed. Typed text longer
 * than MaxLength is cut inside the change handler.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.UIComponents.Controls.InputFields.Internals;
using System;
using System.Windows.Input;

namespace NormeZo.UIComponents.Controls.InputFields
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DSTextField : DSInputField
    {
        /// <summary>
        /// One instance shared by every DSTextField; once assigned to Keyboard it no longer equals
        /// Keyboard.Default, so the Android swap in Input_Focused happens at most once per field.
        /// </summary>
        private static readonly Keyboard CAPITALIZE_KEYBOARD = Keyboard.Create(KeyboardFlags.CapitalizeSentence);

        /// <summary>
        /// Reads the entry's live focus state; nothing here caches it.
        /// </summary>
        public bool IsFocused
        {
            get { return InputField.IsFocused; }
        }

        /// <summary>
        /// Uses InputField.Text rather than the bindable Text property.
        /// </summary>
        public override bool IsEmpty => string.IsNullOrEmpty(InputField.Text);

        /// <summary>
        /// Handlers attach directly to InputField, so their sender is the entry itself and they run
        /// apart from the validation and trimming in Input_TextChanged.
        /// </summary>
        public event EventHandler<TextChangedEventArgs> TextChanged
        {
            add { InputField.TextChanged += value; }
            remove { InputField.TextChanged -= value; }
        }
        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        public Keyboard Keyboard
        {
            get { return (Keyboard)GetValue(KeyboardProperty); }
            set { SetValue(KeyboardProperty, value); }
        }
        public bool IsPassword
        {
            get { return (bool)GetValue(IsPasswordProperty); }
            set { SetValue(IsPasswordProperty, value); }
        }
        public bool IsSpellCheckEnabled
        {
            get { return (bool)GetValue(IsSpellCheckEnabledProperty); }
            set { SetValue(IsSpellCheckEnabledProperty, value); }
        }
        public bool IsTextPredictionEnabled
        {
            get { return (bool)GetValue(IsTextPredictionEnabledProperty); }
            set { SetValue(IsTextPredictionEnabledProperty, value); }
        }
        public ReturnType ReturnType
        {
            get { return (ReturnType)GetValue(ReturnTypeProperty); }
            set { SetValue(ReturnTypeProperty, value); }
        }
        public ICommand ReturnCommand
        {
            get { return (ICommand)GetValue(ReturnCommandProperty); }
            set { SetValue(ReturnCommandProperty, value); }
        }
        /// <summary>
        /// Called with Text each time focus leaves; null means no check on unfocus.
        /// </summary>
        public ValidatorDelegate UnfocusValidateMethod
        {
            get { return (ValidatorDelegate)GetValue(UnfocusValidateMethodProperty); }
            set { SetValue(UnfocusValidateMethodProperty, value); }
        }
        /// <summary>
        /// Called with Text after each edit; null skips this validation.
        /// </summary>
        public ValidatorDelegate TextChangeValidateMethod
        {
            get { return (ValidatorDelegate)GetValue(TextChangeValidateMethodProperty); }
            set { SetValue(TextChangeValidateMethodProperty, value); }
        }
        /// <summary>
        /// Flows one way into InputField: the getter returns the last value set here, not the
        /// entry's current caret position.
        /// </summary>
        public int CursorPosition
        {
            get { return (int)GetValue(CursorPositionProperty); }
            set { SetValue(CursorPositionProperty, value); }
        }


        public DSTextField()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing here; a subclass can override it to react to the return key.
        /// </summary>
        protected virtual void Input_Completed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empty text lets the label animation collapse; validation still runs afterwards with
        /// whatever Text holds, including an empty string.
        /// </summary>
        protected virtual void Input_Unfocused(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(InputField.Text))
            {
                PlayUnfocusAnimation(false);
            }

            if (UnfocusValidateMethod != null)
            {
                DSFieldValidationResult validationResult = UnfocusValidateMethod(Text);

                UpdateMessage(validationResult);
            }

            UpdateUIColor();
        }

        /// <summary>
        /// Unlike the text area, no focus animation plays here; only the colors refresh and, on
        /// Android, a Default keyboard becomes the capitalizing one.
        /// </summary>
        private void Input_Focused(object sender, EventArgs e)
        {
            UpdateUIColor();

            if (Keyboard == Keyboard.Default && Device.RuntimePlatform == Device.Android)
            {
                Keyboard = CAPITALIZE_KEYBOARD;
            }
        }

        /// <summary>
        /// Text is synced first so the validator sees the new value; the MaxLength cut comes after
        /// validation, so the validator receives the text as typed.
        /// </summary>
        private void Input_TextChanged(object sender, TextChangedEventArgs e)
        {
            Text = e.NewTextValue;

            if (TextChangeValidateMethod != null)
            {
                DSFieldValidationResult validationResult = TextChangeValidateMethod(Text);

                UpdateMessage(validationResult);
            }

            // Remove(MaxLength) keeps the first MaxLength characters: with MaxLength 5, "abcdefg"
            // becomes "abcde", and setting Text pushes the shorter string into InputField through
            // TextProperty's callback. The null check covers a null new value.
            if (Text != null && Text.Length > MaxLength)
            {
                Text = Text.Remove(MaxLength);
            }

            UpdateUIColor();
        }


        /// <summary>
        /// A validator takes the current text and returns a DSFieldValidationResult, which
        /// UpdateMessage applies to the field.
        /// </summary>
        public delegate DSFieldValidationResult ValidatorDelegate(String value);


        #region Properties

        /// <summary>
        /// The default int.MaxValue means no limit, and like every callback here this one fires
        /// only on change, so the default is never pushed to InputField.
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty =
            BindableProperty.Create(propertyName: nameof(MaxLength),
                                    returnType: typeof(int),
                                    declaringType: typeof(DSTextField),
                                    defaultValue: int.MaxValue,
                                    defaultBindingMode: BindingMode.OneWay,
                                    propertyChanged: (bindable, oldValue, newValue) =>
                                                     ((DSTextField)bindable).InputField.MaxLength = (int)newValue);

        /// <summary>
        /// TwoWay by default, so edits copied in by Input_TextChanged reach a bound source; the
        /// callback also rechecks the field name position after each change.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(propertyName: nameof(Text),
                                    returnType: typeof(string),
                                    declaringType: typeof(DSTextField),
                                    defaultValue: string.Empty,
                                    defaultBindingMode: BindingMode.TwoWay,
                                    propertyChanged: (bindable, oldValue, newValue) => 
                                                     {
                                                         ((DSTextField)bindable).InputField.Text = (string)newValue;
                                                         ((DSTextField)bindable).CheckFieldNamePosition();
                                                     });

        /// <summary>
        /// Defaults to Keyboard.Default, so the Android capitalization swap applies unless the
        /// caller picks another keyboard.
        /// </summary>
        public static readonly BindableProperty KeyboardProperty =
            BindableProperty.Create(propertyName: nameof(Keyboard),
                                    returnType: typeof(Keyboard),
                                    declaringType: typeof(DSTextField),
                                    defaultValue: Keyboard.Default,
                                    defaultBindingMode: BindingMode.OneWay,
                                    propertyChanged: (bindable, oldValue, newValue) =>
                                                     ((DSTextField)bindable).InputField.Keyboard = (Keyboard)newValue);

        public static readonly BindableProperty IsPasswordProperty =
            BindableProperty.Create(propertyName: nameof(IsPassword),
                                    returnType: typeof(bool),
                                    declaringType: typeof(DSTextField),
                                    defaultValue: false,
                                    defaultBindingMode: BindingMode.OneWay,
                                    propertyChanged: (bindable, oldValue, newValue) =>
                                                     ((DSTextField)bindable).InputField.IsPassword = (bool)newValue);

        public static readonly BindableProperty IsSpellCheckEnabledProperty =
            BindableProperty.Create(propertyName: nameof(IsSpellCheckEnabled),
                                    returnType: typeof(bool),
                                    declaringType: typeof(DSTextField),
                                    defaultValue: false,
                                    defaultBindingMode: BindingMode.OneWay,
                                    propertyChanged: (bindable, oldValue, newValue) =>
                                                     ((DSTextField)bindable).InputField.IsSpellCheckEnabled = (bool)newValue);

        public static readonly BindableProperty IsTextPredictionEnabledProperty =
            BindableProperty.Create(propertyName: nameof(IsTextPredictionEnabled),
                                    returnType: typeof(bool),
                                    declaringType: typeof(DSTextField),
                                    defaultValue: false,
                                    defaultBindingMode: BindingMode.OneWay,
                                    propertyChanged: (bindable, oldValue, newValue) =>
                                                     ((DSTextField)bindable).InputField.IsTextPredictionEnabled = (bool)newValue);

        /// <summary>
        /// No callback: the delegate is read only when a focus or text event fires, so replacing it
        /// takes effect at the next event.
        /// </summary>
        public static readonly BindableProperty UnfocusValidateMethodProperty =
            BindableProperty.Create(propertyName: nameof(UnfocusValidateMethod),
                                    returnType: typeof(ValidatorDelegate),
                                    declaringType: typeof(DSInputField),
                                    defaultValue: default(ValidatorDelegate),
                                    defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty TextChangeValidateMethodProperty =
            BindableProperty.Create(propertyName: nameof(TextChangeValidateMethod),
                                    returnType: typeof(ValidatorDelegate),
                                    declaringType: typeof(DSInputField),
                                    defaultValue: default(ValidatorDelegate),
                                    defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The return key settings are forwarded to the entry; this class never invokes
        /// ReturnCommand itself.
        /// </summary>
        public static readonly BindableProperty ReturnTypeProperty =
            BindableProperty.Create(propertyName: nameof(ReturnType),
                                    returnType: typeof(ReturnType),
                                    declaringType: typeof(DSTextField),
                                    defaultValue: default(ReturnType),
                                    defaultBindingMode: BindingMode.OneWay,
                                    propertyChanged: (bindable, oldValue, newValue) =>
                                                     ((DSTextField)bindable).InputField.ReturnType = (ReturnType)newValue
                                   );

        public static readonly BindableProperty ReturnCommandProperty =
            BindableProperty.Create(propertyName: nameof(ReturnCommand),
                                    returnType: typeof(ICommand),
                                    declaringType: typeof(DSTextField),
                                    defaultValue: default(ICommand),
                                    defaultBindingMode: BindingMode.OneWay,
                                    propertyChanged: (bindable, oldValue, newValue) =>
                                                     ((DSTextField)bindable).InputField.ReturnCommand = (ICommand)newValue
                                  );

        /// <summary>
        /// Like the other callbacks, this one runs only on change, so the default 0 is never
        /// written to InputField.
        /// </summary>
        public static readonly BindableProperty CursorPositionProperty =
            BindableProperty.Create(propertyName: nameof(CursorPosition),
                                    returnType: typeof(int),
                                    declaringType: typeof(DSTextField),
                                    defaultValue: 0,
                                    defaultBindingMode: BindingMode.OneWay,
                                    propertyChanged: (bindable, oldValue, newValue) =>
                                                     ((DSTextField)bindable).InputField.CursorPosition = (int)newValue);

        #endregion
    }
}

/*
 * A numeric text input that keeps a nullable decimal Value in step with an inner text entry. Typed
 * text has '.' replaced by ',', is matched against a digit-count pattern built from
 * WholePartMaxDigits and DecimalPartMaxDigits, and is parsed with the fr-FR culture. Accepted text
 * updates _valueInEdition and Value; rejected text is reverted. A Value set from outside is
 * formatted with StringFormat and shown only if that text passes the same check; otherwise Value
 * is reset to the last accepted number. _valueInEdition lets the TextChanged, Value and
 * propertyChanged cycle skip rewriting text the user is typing.
 */
using System;
using System.CodeDom.Compiler;
using System.Globalization;
using System.Text.RegularExpressions;
using NormeZo.UIComponents.Controls.InputFields.Internals;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NormeZo.UIComponents.Controls.InputFields
{
    public partial class DSNumberField : DSInputField
    {
        public delegate DSFieldValidationResult ValidatorDelegate(decimal? value);

        /// <summary>
        /// Every change, including one made by a binding, goes through TrySetFieldValue, which may
        /// refuse it and restore the previous value.
        /// </summary>
        public static new readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(decimal?), typeof(DSNumberField), defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((DSNumberField)bindable).TrySetFieldValue((decimal?)newValue));

        public static new readonly BindableProperty UnfocusValidateMethodProperty =
            BindableProperty.Create(nameof(UnfocusValidateMethod), typeof(ValidatorDelegate), typeof(DSInputField));

        public static new readonly BindableProperty ValueChangeValidateMethodProperty =
            BindableProperty.Create(nameof(ValueChangeValidateMethod), typeof(ValidatorDelegate), typeof(DSInputField));

        /// <summary>
        /// With the defaults of 9 whole digits and 0 decimal digits, only integers of up to nine
        /// digits are accepted.
        /// </summary>
        public static readonly BindableProperty WholePartMaxDigitsProperty = BindableProperty.Create(nameof(WholePartMaxDigits), typeof(uint), typeof(DSInputField), defaultValue: 9u,
            propertyChanged: (b, o, n) => ((DSNumberField)b).UpdateNumberRegexPattern());

        public static readonly BindableProperty DecimalPartMaxDigitsProperty = BindableProperty.Create(nameof(DecimalPartMaxDigits), typeof(uint), typeof(DSInputField), defaultValue: 0u,
            propertyChanged: (b, o, n) => ((DSNumberField)b).UpdateNumberRegexPattern());

        public static readonly BindableProperty StringFormatProperty = BindableProperty.Create(nameof(StringFormat), typeof(string), typeof(DSNumberField), "G");

        /// <summary>
        /// A fixed culture makes ',' the parse separator whatever the device culture is.
        /// </summary>
        static readonly CultureInfo FrCultureInfo = new CultureInfo("fr-FR");
        // No decimal
        const string INTEGER_REGEX_TEMPLATE = "^[0-9]{{0,{0}}}$";

        // With decimal
        const string DECIMAL_REGEX_TEMPLATE = "^[0-9]{{0,{0}}}([.,][0-9]{{0,{1}}})?$";

        string _numberRegexPattern;
        /// <summary>
        /// The last number accepted from the text or from code; TrySetFieldValue compares against
        /// it to recognise changes that came from typing.
        /// </summary>
        decimal? _valueInEdition;

        public bool IsFocused => InputField.IsFocused;

        /// <summary>
        /// Based on the text rather than Value, so text that is still being typed counts as
        /// content.
        /// </summary>
        public override bool IsEmpty => string.IsNullOrEmpty(InputField.Text);

        public decimal? Value
        {
            get { return (decimal?)GetValue(ValueProperty); }

            set
            {
                SetValue(ValueProperty, value);
            }
        }

        public new ValidatorDelegate UnfocusValidateMethod
        {
            get { return (ValidatorDelegate)GetValue(UnfocusValidateMethodProperty); }
            set { SetValue(UnfocusValidateMethodProperty, value); }
        }

        public new ValidatorDelegate ValueChangeValidateMethod
        {
            get { return (ValidatorDelegate)GetValue(ValueChangeValidateMethodProperty); }
            set { SetValue(ValueChangeValidateMethodProperty, value); }
        }

        public uint WholePartMaxDigits
        {
            get { return (uint)GetValue(WholePartMaxDigitsProperty); }
            set { SetValue(WholePartMaxDigitsProperty, value); }
        }

        public uint DecimalPartMaxDigits
        {
            get { return (uint)GetValue(DecimalPartMaxDigitsProperty); }
            set { SetValue(DecimalPartMaxDigitsProperty, value); }
        }

        public string StringFormat
        {
            get { return (string)GetValue(StringFormatProperty); }
            set { SetValue(StringFormatProperty, value); }
        }

        public DSNumberField()
        {
            InitializeComponent();

            // The pattern must exist before TrySetFieldValue, because the check inside it matches
            // against _numberRegexPattern.
            UpdateNumberRegexPattern();
            TrySetFieldValue(Value);
        }

        /// <summary>
        /// Example: WholePartMaxDigits 9 and DecimalPartMaxDigits 2 give
        /// ^[0-9]{0,9}([.,][0-9]{0,2})?$, which accepts "12", "12,5" and "," but rejects "12,345";
        /// the doubled braces in the templates yield literal braces.
        /// </summary>
        void UpdateNumberRegexPattern()
        {
            if (DecimalPartMaxDigits == 0)
            {
                _numberRegexPattern = string.Format(INTEGER_REGEX_TEMPLATE, WholePartMaxDigits);
            }
            else
            {
                _numberRegexPattern = string.Format(DECIMAL_REGEX_TEMPLATE, WholePartMaxDigits, DecimalPartMaxDigits);
            }
        }

        bool IsDecimalRepresentation(string text, out decimal result)
        {
            // Replace all `.` matches with `,`, because in French the comma is the decimal separator
            var textWithCommats = text.Replace(".", ",");

            if (!Regex.IsMatch(textWithCommats, _numberRegexPattern))
            {
                result = 0;
                return false;
            }

            // The pattern allows a lone separator so that a fraction can be started; it is read as
            // 0 because TryParse would reject it.
            if (textWithCommats == ",")
            {
                result = 0;
                return true;
            }

            // Signs are not allowed here, and the pattern has already rejected them; ",5" parses
            // to 0.5 and "12," to 12.
            return decimal.TryParse(textWithCommats, NumberStyles.AllowDecimalPoint, FrCultureInfo, out result);
        }

        void TrySetFieldValue(decimal? number)
        {
            // When Value was just set from Input_TextChanged, this check keeps the typed text,
            // such as "12,", from being replaced by the formatted "12".
            if (_valueInEdition == number)
                return;

            var str = number?.ToString(StringFormat);

            if (str == null || IsDecimalRepresentation(str, out var ignoredValue))
            {
                _valueInEdition = number;
                InputField.Text = str;
                CheckFieldNamePosition();
                return;
            }

            // Example: setting Value to -5 formats as "-5", which fails the pattern, so Value
            // reverts. The re-entrant call then matches _valueInEdition and returns at once.
            Value = _valueInEdition;
        }

        void Input_Focused(object sender, EventArgs e)
        {
            UpdateUIColor();
        }

        void Input_Unfocused(object sender, System.EventArgs e)
        {
            if (IsEmpty)
                PlayUnfocusAnimation(false);

            if (UnfocusValidateMethod != null)
            {
                var result = UnfocusValidateMethod(Value);
                UpdateMessage(result);
            }

            // Replaces the typed text with its formatted form, for example "12," becomes "12";
            // this raises TextChanged again, which parses it back to the same value.
            InputField.Text = Value?.ToString(StringFormat);
            UpdateUIColor();
        }

        void Input_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewTextValue))
            {
                // _valueInEdition is cleared first so the resulting Value change returns early in
                // TrySetFieldValue; no validator runs for empty text.
                _valueInEdition = null;
                Value = null;
                return;
            }

            if (IsDecimalRepresentation(e.NewTextValue, out var value))
            {
                _valueInEdition = value;
                Value = value;

                if (ValueChangeValidateMethod != null)
                {
                    var result = ValueChangeValidateMethod(value);
                    UpdateMessage(result);
                    UpdateUIColor();
                }
            }
            else
            {
                // Restores the previous text, which raises TextChanged again with text that
                // already passed.
                InputField.Text = e.OldTextValue;
            }
        }

        /// <summary>
        /// Does nothing here; a subclass can override it.
        /// </summary>
        protected virtual void Input_Completed(object sender, EventArgs e)
        {

        }
    }
}

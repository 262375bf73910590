/*
 * A date input that wraps an inner date picker (InputField) and mirrors its Date, bounds and
 * Format through bindable properties. IsDateDefined tracks whether a date has been chosen, and
 * InputContent stays hidden until it is true. Focusing the picker sets IsDateDefined. When the
 * picker loses focus or a date is selected, the picker's date is copied into Date. The matching
 * validator, if one is set, then feeds UpdateMessage, and colours and accessibility are refreshed.
 */
using System;
using System.CodeDom.Compiler;
using NormeZo.UIComponents.Controls.InputFields.Internals;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.UIComponents.Effects;
using NormeZo.UIComponents.Utils.Accessibility;

namespace NormeZo.UIComponents.Controls.InputFields
{
    /// <summary>
    /// Returned by the validators and passed to UpdateMessage; a default instance has IsInError
    /// false and a null ErrorMessage.
    /// </summary>
    public struct DSFieldValidationResult
    {
        public string ErrorMessage { get; set; }
        public bool IsInError { get; set; }
    }

    public partial class DSDateField : DSInputField
    {
        /// <summary>
        /// Called with the field's Date just after it has been copied from the picker.
        /// </summary>
        public delegate DSFieldValidationResult ValidatorDelegate(DateTime value);

        /// <summary>
        /// Pushes each new Date into the inner picker and rechecks the field-name position; Date
        /// binds two-way, so picker selections also flow back to the source.
        /// </summary>
        public static new readonly BindableProperty DateProperty = BindableProperty.Create(nameof(Date), typeof(DateTime), typeof(DSDateField), defaultBindingMode: BindingMode.TwoWay, propertyChanged:
            (bindable, oldValue, newValue) =>
            {
                ((DSDateField)bindable).InputField.Date = (DateTime)newValue;
                ((DSDateField)bindable).CheckFieldNamePosition();
            });

        /// <summary>
        /// Defaults to DateTime.MinValue and MaximumDate to DateTime.MaxValue, so the picker is
        /// unbounded unless these are set.
        /// </summary>
        public static readonly BindableProperty MinimumDateProperty = BindableProperty.Create(nameof(MinimumDate), typeof(DateTime), typeof(DSDateField), DateTime.MinValue, propertyChanged:
            (bindable, oldValue, newValue) => { ((DSDateField)bindable).InputField.MinimumDate = (DateTime)newValue; });

        public static readonly BindableProperty MaximumDateProperty = BindableProperty.Create(nameof(MaximumDate), typeof(DateTime), typeof(DSDateField), DateTime.MaxValue, propertyChanged:
            (bindable, oldValue, newValue) => { ((DSDateField)bindable).InputField.MaximumDate = (DateTime)newValue; });

        public static readonly BindableProperty FormatProperty = BindableProperty.Create(nameof(Format), typeof(string), typeof(DSDateField), string.Empty, propertyChanged:
            (bindable, oldValue, newValue) => { ((DSDateField)bindable).InputField.Format = (string)newValue; });

        public static new readonly BindableProperty UnfocusValidateMethodProperty =
            BindableProperty.Create(nameof(UnfocusValidateMethod), typeof(ValidatorDelegate), typeof(DSInputField));

        public static new readonly BindableProperty DateChangeValidateMethodProperty =
            BindableProperty.Create(nameof(DateChangeValidateMethod), typeof(ValidatorDelegate), typeof(DSInputField));

        /// <summary>
        /// Starts false, so the date content is hidden until the user focuses the picker or a
        /// binding sets it.
        /// </summary>
        public static readonly BindableProperty IsDateDefinedProperty = BindableProperty.Create(nameof(IsDateDefined), typeof(bool), typeof(DSDateField), false, BindingMode.TwoWay, propertyChanged:
            (bindable, oldValue, newValue) => { ((DSDateField)bindable).UpdateDateVisibilty(); });

        public bool IsFocused => InputField.IsFocused;

        /// <summary>
        /// DateTime always holds a value, so emptiness is decided by IsDateDefined rather than by
        /// Date.
        /// </summary>
        public override bool IsEmpty => !IsDateDefined;

        public DateTime Date
        {
            get { return (DateTime)GetValue(DateProperty); }
            set { SetValue(DateProperty, value); }
        }

        public DateTime MinimumDate
        {
            get { return (DateTime)GetValue(MinimumDateProperty); }
            set { SetValue(MinimumDateProperty, value); }
        }

        public DateTime MaximumDate
        {
            get { return (DateTime)GetValue(MaximumDateProperty); }
            set { SetValue(MaximumDateProperty, value); }
        }

        public string Format
        {
            get { return (string)GetValue(FormatProperty); }
            set { SetValue(FormatProperty, value); }
        }

        public new ValidatorDelegate UnfocusValidateMethod
        {
            get { return (ValidatorDelegate)GetValue(UnfocusValidateMethodProperty); }
            set { SetValue(UnfocusValidateMethodProperty, value); }
        }

        public new ValidatorDelegate DateChangeValidateMethod
        {
            get { return (ValidatorDelegate)GetValue(DateChangeValidateMethodProperty); }
            set { SetValue(DateChangeValidateMethodProperty, value); }
        }

        public bool IsDateDefined
        {
            get { return (bool)GetValue(IsDateDefinedProperty); }
            set { SetValue(IsDateDefinedProperty, value); }
        }

        public DSDateField()
        {
            InitializeComponent();

            // Needed because the IsDateDefined change handler does not run for the default false,
            // and InputContent only exists after InitializeComponent.
            UpdateDateVisibilty();
        }

        void Input_Focused(object sender, EventArgs e)
        {
            // Marks the date as defined as soon as the picker opens, so the picker's current date
            // counts as chosen even if the user then leaves without picking.
            IsDateDefined = true;

            UpdateUIColor();
        }

        void Input_Unfocused(object sender, System.EventArgs e)
        {
            // Copies the picker's date before validating so the validator and the two-way binding
            // both see what the picker shows.
            Date = InputField.Date;

            if (UnfocusValidateMethod != null)
            {
                var result = UnfocusValidateMethod(Date);
                UpdateMessage(result);
            }

            UpdateUIColor();
            UpdateAccessibility();
        }

        void Input_DateSelected(object sender, System.EventArgs e)
        {
            // Same flow as on unfocus, but it runs DateChangeValidateMethod instead of
            // UnfocusValidateMethod.
            this.Date = InputField.Date;

            if (DateChangeValidateMethod != null)
            {
                var result = DateChangeValidateMethod(Date);
                UpdateMessage(result);
            }

            UpdateUIColor();
            UpdateAccessibility();
        }

        protected override void UpdateAccessibility()
        {
            // Does nothing until InputContent exists.
            if (InputContent == null) return;

            AutomationProperties.SetIsInAccessibleTree(FieldNameLabel, true);
            // The label carries the IsImagedButton trait only while no date is defined, and no
            // trait once a date is shown.
            AccessibilityEffect.SetTraits(FieldNameLabel, IsDateDefined ? AccessibleTrait.None : AccessibleTrait.IsImagedButton);
            AutomationProperties.SetIsInAccessibleTree(InputContent, true);
            AutomationProperties.SetIsInAccessibleTree(MessageLabel, true);
        }

        protected void UpdateDateVisibilty()
        {
            InputContent.IsVisible = IsDateDefined;
            // The field-name position is rechecked because showing or hiding the content changes
            // whether the field counts as empty.
            CheckFieldNamePosition();
        }
    }
}

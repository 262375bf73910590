/*
 * A four-digit PIN entry control on a StackLayout. Digit buttons append to a fixed char buffer and
 * backspace removes the last digit. Each change calls Update, which publishes the code through
 * CodeEntered, optionally runs the CodeValidator delegate to set IsCodeValid, and then refreshes
 * the dots, the OK and backspace buttons and the accessibility label. The bindable properties copy
 * their values onto XAML-defined child controls in their change callbacks. The constructor must
 * run InitializeComponent before it collects those named children.
 */
using SeldeTo.Core.Localization;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Input;
using FFImageLoading.Forms;
using prinevio.Sources.Pages.Auth.PinCode.Components.Constants;
using prinevio.Sources.Res;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using NormeZo.UIComponents.Controls.Buttons;
using NormeZo.CrossDevice;
using NormeZo.Commons.Components;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Auth.PinCode.Components
{
    public partial class PinCodeKeypad : StackLayout
    {
        #region Bindable Properties

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title),
                typeof(string), typeof(PinCodeKeypad), string.Empty, propertyChanging: (bindable, oldValue, newValue) =>
                {
                    ((PinCodeKeypad)bindable).TitleLabel.Text = (string)newValue;
                });

        /// <summary>
        /// The command is handed straight to OkButton, so the keypad never runs it itself.
        /// </summary>
        public static readonly BindableProperty OkCommandProperty =
            BindableProperty.Create(nameof(OkCommand),
                typeof(ICommand), typeof(PinCodeKeypad), null, propertyChanging: (bindable, oldValue, newValue) =>
                {
                    ((PinCodeKeypad)bindable).OkButton.Command = (ICommand)newValue;
                });

        /// <summary>
        /// This callback only toggles visibility; OkButton.IsEnabled also reads IsOkVisible, but
        /// only on the next UpdateControls.
        /// </summary>
        public static readonly BindableProperty IsOkVisibleProperty =
            BindableProperty.Create(nameof(IsOkVisible),
                typeof(bool), typeof(PinCodeKeypad), true, propertyChanging: (bindable, oldValue, newValue) =>
                {
                    ((PinCodeKeypad)bindable).OkButton.IsVisible = (bool)newValue;
                });

        /// <summary>
        /// Uses propertyChanged rather than propertyChanging so the delegate is already stored when
        /// Update reads CodeValidator; a changing callback would validate with the old delegate.
        /// </summary>
        public static readonly BindableProperty CodeValidatorProperty =
            BindableProperty.Create(nameof(CodeValidator),
                typeof(CodeValidatorDelegate), typeof(PinCodeKeypad), defaultValue: null, propertyChanged: (bindable, oldValue, newValue) =>
                {
                    ((PinCodeKeypad)bindable).Update();
                });

        public static readonly BindableProperty ErrorMessageProperty =
            BindableProperty.Create(nameof(ErrorMessage),
                typeof(string), typeof(PinCodeKeypad), string.Empty, propertyChanging: (bindable, oldValue, newValue) =>
                {
                    var pinCodeKeypad = (PinCodeKeypad)bindable;
                    pinCodeKeypad.ErrorMessageLabel.Text = (string)newValue;
                    // Reads back the text just assigned, so a null or empty message hides the
                    // label.
                    pinCodeKeypad.ErrorMessageLabel.IsVisible = !string.IsNullOrEmpty(pinCodeKeypad.ErrorMessageLabel.Text);
                });

        public static readonly BindableProperty IsErrorCriticalProperty =
            BindableProperty.Create(nameof(IsErrorCritical),
                typeof(bool), typeof(PinCodeKeypad), false, propertyChanging: (bindable, oldValue, newValue) =>
                {
                    var isCritical = (bool)newValue;
                    var pinCodeKeypad = (PinCodeKeypad)bindable;
                    // True picks the error style and false the warning style; ErrorMessage text is
                    // unaffected.
                    pinCodeKeypad.ErrorMessageLabel.Style = isCritical ?
                        PinCodeKeypadStyles.ERROR_LABEL :
                        PinCodeKeypadStyles.WARNING_LABEL;
                });

        /// <summary>
        /// OneWayToSource: the control writes this value in Update and the bound source only
        /// receives it.
        /// </summary>
        public static readonly BindableProperty CodeEnteredProperty =
            BindableProperty.Create(nameof(CodeEntered),
                typeof(string), typeof(PinCodeKeypad), string.Empty, BindingMode.OneWayToSource);

        public static readonly BindableProperty IsClearRequestedProperty =
            BindableProperty.Create(nameof(IsClearRequested),
                typeof(bool), typeof(PinCodeKeypad), false, BindingMode.TwoWay, propertyChanging: (bindable, oldValue, newValue) =>
                {
                    var pad = (PinCodeKeypad)bindable;
                    if ((bool)newValue)
                    {
                        // ClearCode skips validation, so IsCodeValid keeps whatever value it had
                        // before the clear.
                        pad.ClearCode();
                        pad.IsClearRequested = false;
                    }
                });

        /// <summary>
        /// TwoWay, so a change pushed from the binding source also reaches UpdateControls and
        /// updates the OK button's enabled state.
        /// </summary>
        public static readonly BindableProperty IsCodeValidProperty =
            BindableProperty.Create(nameof(IsCodeValid),
                typeof(bool), typeof(PinCodeKeypad), false, BindingMode.TwoWay, propertyChanging: (bindable, oldValue, newValue) =>
                    {
                        if (newValue != oldValue)
                        {
                            ((PinCodeKeypad)bindable).UpdateControls((bool)newValue);
                        }
                    });
        #endregion

        #region Bindable Properties Accessors

        public string CodeEntered
        {
            get { return (string)GetValue(CodeEnteredProperty); }
            set { SetValue(CodeEnteredProperty, value); }
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string ErrorMessage
        {
            get => (string)GetValue(ErrorMessageProperty);
            set => SetValue(ErrorMessageProperty, value);
        }

        public ICommand OkCommand
        {
            get => (ICommand)GetValue(OkCommandProperty);
            set => SetValue(OkCommandProperty, value);
        }

        public bool IsOkVisible
        {
            get => (bool)GetValue(IsOkVisibleProperty);
            set => SetValue(IsOkVisibleProperty, value);
        }

        public bool IsErrorCritical
        {
            get => (bool)GetValue(IsErrorCriticalProperty);
            set => SetValue(IsErrorCriticalProperty, value);
        }

        public CodeValidatorDelegate CodeValidator
        {
            get => (CodeValidatorDelegate)GetValue(CodeValidatorProperty);
            set => SetValue(CodeValidatorProperty, value);
        }

        public bool IsClearRequested
        {
            get => (bool)GetValue(IsClearRequestedProperty);
            set => SetValue(IsClearRequestedProperty, value);
        }

        public bool IsCodeValid
        {
            get => (bool)GetValue(IsCodeValidProperty);
            set => SetValue(IsCodeValidProperty, value);
        }
        #endregion

        #region Fields

        /// <summary>
        /// Must match the four dot views in _codeDots and the size of _code; a longer code needs
        /// more dots in the XAML and list.
        /// </summary>
        const int MAX_CODE_LENGTH = 4;
        const string CMD_DOMAIN = "PinCode";

        /// <summary>
        /// Number of valid characters at the front of _code (0 to MAX_CODE_LENGTH); entries at or
        /// past this index are ignored by GetCodeEntered.
        /// </summary>
        uint _codeLength = 0;
        char[] _code = new char[MAX_CODE_LENGTH];

        readonly IList<UIContentView> _codeDots;
        readonly IList<BasicButton> _numberButtons;
        /// <summary>
        /// Indexed by _codeLength, so entry n describes a field holding n digits.
        /// </summary>
        readonly string[] _accessibilityDotFieldValues;

        #endregion

        #region PinCodeKeypad Creation
        public PinCodeKeypad()
        {
            // Must run first, because dot1..dot4, btn0..btn9 and the other named children are only
            // assigned here.
            InitializeComponent();

            _codeDots = new List<UIContentView> { dot1, dot2, dot3, dot4 };
            _numberButtons = new List<BasicButton> { btn0, btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9 };
            // The resource is split on commas, giving one accessibility value per possible code
            // length.
            _accessibilityDotFieldValues = AppResources.PinCodeFieldAccessibilityValueLabels.Split(',');

            KeypadButtonCommand = new ExclusiveCommand<int>(OnKeypadBtnClick, arg =>
            {
                // Can-execute turns false once four digits are entered, so the digit buttons
                // disable until a backspace, clear or reset.
                return _codeLength < MAX_CODE_LENGTH;
            }, CMD_DOMAIN);

            BackspaceButtonCommand = new ExclusiveCommand(OnBackspaceClick, CMD_DOMAIN);

            // The list position doubles as the command parameter, so _numberButtons must stay
            // ordered btn0 to btn9.
            for (int i = 0; i < 10; i++)
            {
                _numberButtons[i].CommandParameter = i;
                _numberButtons[i].Command = KeypadButtonCommand;
            }

            BackspaceContentView.ClickedCommand = BackspaceButtonCommand;
            // Publishes the empty code and runs any validator once, so the controls start in a
            // consistent state.
            Update();
        }

        void OnBackspaceClick()
        {
            // Backspace on an empty code is a no-op, keeping _codeLength from wrapping below zero
            // as a uint.
            if (_codeLength == 0)
            {
                return;
            }

            _codeLength--;
            _code[_codeLength] = ' ';
            Update();
        }

        void OnKeypadBtnClick(int i)
        {
            // Repeats the can-execute check, so a call that bypasses the command cannot write past
            // the four-slot buffer.
            if (_codeLength >= MAX_CODE_LENGTH)
            {
                return;
            }

            // Converts the digit to its character, e.g. i = 7 gives '7'; with "12" entered,
            // pressing 5 stores '5' at index 2 and CodeEntered becomes "125".
            _code[_codeLength] = (char)('0' + i);
            _codeLength++;
            Update();
        }

        void ClearCode()
        {
            // Only the length is reset; the old characters stay in _code but are never read again.
            _codeLength = 0;
            Update(validate:false);
        }
        #endregion

        #region Properties
        public bool HasError => !string.IsNullOrEmpty(ErrorMessage);
        #endregion

        #region Reset
       
        /// <summary>
        /// Unlike ClearCode, this validates, so IsCodeValid is recomputed for the empty code.
        /// </summary>
        public void Reset()
        {
            _codeLength = 0;
            Update(validate: true); // to make sure the validation callback is invoked with the empty value, in case it has side-effects
        }

        #endregion

        #region Methods
        public void Update(bool validate=true)
        {
            // Set before validation so the validator receives the current string.
            CodeEntered = GetCodeEntered();

            if (validate)
            {
                // A missing validator counts every code, including the empty one, as valid.
                IsCodeValid = (CodeValidator == null || CodeValidator(CodeEntered)); 
            }

            // Runs even when validation was skipped, so dots and backspace always follow
            // _codeLength.
            UpdateControls(IsCodeValid);
            // The digit keys' can-execute follows the code's length, which a clear or reset changes too.
            ((ExclusiveCommand)KeypadButtonCommand).ChangeCanExecute();
        }

        void UpdateControls(bool isCodeValid)
        {
            UpdateDots();

            // OK is enabled only when it is both visible and the code is valid.
            OkButton.IsEnabled = IsOkVisible && isCodeValid;
            BackspaceContentView.IsEnabled = _codeLength != 0;
            // The backspace image style follows the enabled state just set, so it looks disabled
            // exactly when the code is empty.
            BackspaceImage.Style = BackspaceContentView.IsEnabled ? PinCodeKeypadStyles.BACKSPACE_BUTTON_IMAGE : PinCodeKeypadStyles.BACKSPACE_BUTTON_IMAGE_DISABLED;
        }

        void UpdateDots()
        {
            for (int i = 0; i < _codeDots.Count; i++)
            {
                // Dots before index _codeLength are filled, e.g. with two digits dots 0 and 1 are
                // filled and 2 and 3 are empty.
                _codeDots[i].Style = i < _codeLength ? PinCodeKeypadStyles.FILLED_DOT : PinCodeKeypadStyles.EMPTY_DOT;
            }

            UpdateDotFieldAccessibility();
        }

        void UpdateDotFieldAccessibility()
        {
            MainThread.Invoke(() =>
            {
                string valueFieldAccessibilityLabel = "";
                // If the resource has fewer entries than _codeLength + 1, the label stays empty
                // and the dot row is removed from the accessibility tree below.
                if (_codeLength < _accessibilityDotFieldValues.Length)
                {
                    valueFieldAccessibilityLabel = string.Format(AppResources.PinCodeFieldAccessibility, _accessibilityDotFieldValues[_codeLength]);
                }

                dotRow.SetValue(AutomationProperties.NameProperty, valueFieldAccessibilityLabel);
                dotRow.SetValue(AutomationProperties.IsInAccessibleTreeProperty, !string.IsNullOrEmpty(valueFieldAccessibilityLabel));
            });
        }

        /// <summary>
        /// Copies only the first _codeLength characters, so stale buffer contents after a backspace
        /// or clear never appear in the result.
        /// </summary>
        string GetCodeEntered()
        {
            var stringBuilder = new StringBuilder();
            for (int i = 0; i < _codeLength; i++)
            {
                stringBuilder.Append(_code[i]);
            }

            return stringBuilder.ToString();
        }
        #endregion

        #region Commands
        /// <summary>
        /// Assigned once in the constructor and wired to every digit button there.
        /// </summary>
        public ICommand KeypadButtonCommand { get; private set; }
        /// <summary>
        /// Wired to BackspaceContentView.ClickedCommand in the constructor.
        /// </summary>
        public ICommand BackspaceButtonCommand { get; private set; }
        #endregion
    }
}

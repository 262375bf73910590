/*
 * A date field whose right-hand button switches between opening the picker and clearing the date.
 * Focusing the field marks the date as defined, and the clear command unfocuses it and marks it
 * undefined. OnPropertyChanged catches every change of IsDateDefined and swaps the button's icon
 * and command to match. A bindable error message sets or clears the inherited error state.
 */
namespace prinevio.Sources.Pages.Component
{
    using System.Windows.Input;
    using NormeZo.UIComponents.Controls.InputFields;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using NormeZo.Utils.Commands;


    public partial class DSDateSelector : DSDateField
    {
        /// <summary>
        /// Both commands are created on first read and then cached, so UpdateRightIcon hands the
        /// same instance back each time the state flips.
        /// </summary>
        ExclusiveCommand _clearCommand;
        ExclusiveCommand _focusCommand;


        public DSDateSelector()
        {
            InitializeComponent();

            // Opening the picker counts as choosing a date, so once the field is focused the
            // button turns into the clear action.
            Focused += (sender, e) =>
            {
                IsDateDefined = true;
            };

            // Called once here because OnPropertyChanged only reacts to later changes; without it
            // the button would start with no icon or command.
            UpdateRightIcon();
        }

        #region Properties

        public static readonly BindableProperty ErrorMessageProperty =
            BindableProperty.Create(
                nameof(ErrorMessage),
                typeof(string),
                typeof(DSDateSelector),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    ((DSDateSelector)bindable).UpdateErrorMessage((string)newValue);
                });

        public string ErrorMessage
        {
            get => (string)GetValue(ErrorMessageProperty);
            set => SetValue(ErrorMessageProperty, value);
        }

        #endregion

        #region Commands

        public ExclusiveCommand ClearCommand
            => _clearCommand ?? (_clearCommand = new ExclusiveCommand(() =>
            {
                // Leaves the field, then resets the flag, which through OnPropertyChanged turns
                // the button back into the calendar icon with FocusCommand.
                Unfocus();
                IsDateDefined = false;
            }, "default"));

        /// <summary>
        /// Focusing opens the date picker.
        /// </summary>
        public ExclusiveCommand FocusCommand
            => _focusCommand ?? (_focusCommand = new ExclusiveCommand(() =>
            {
                Focus();
            }, "default"));

        #endregion

        void UpdateErrorMessage(string message)
        {
            // Null, empty and whitespace-only messages all clear the error; for example "  " calls
            // ClearError rather than showing a blank error.
            bool displayError = !string.IsNullOrWhiteSpace(message);

            if(displayError)
            {
                SetHasError(message);
            }
            else
            {
                ClearError();
            }
        }

        void UpdateRightIcon()
        {
            // A string converts implicitly to an ImageSource, so these names are loaded as image
            // files: cross when a date is defined, calendar otherwise.
            RightButtonImage = (ImageSource)(IsDateDefined ? "icon_cross_bg_grey" : "icon_calendar_grey");
            RightButtonCommand = (ICommand)(IsDateDefined ? ClearCommand : FocusCommand);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Only IsDateDefined changes require the button to be rebuilt; other names just pass
            // through to the base handling.
            if (propertyName == nameof(IsDateDefined))
            {
                UpdateRightIcon();
            }
        }
    }
}

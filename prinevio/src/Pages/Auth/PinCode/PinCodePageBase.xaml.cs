/*
 * Shared PIN-entry page. The constructor builds the XAML layout, hides the system navigation bar
 * and binds the page to the given view model. It adds a cancel button to the custom bar when the
 * view model asks for one, and hands the keypad the view model's code check. While the page is
 * shown, it watches the view model's property changes and shakes and vibrates the keypad when a
 * critical error with a visible message arrives. Subclasses can extend that reaction.
 */
using SeldeTo.Core.Component;
using prinevio.Sources.Pages.Auth.PinCode.Components;
using prinevio.Sources.Pages.Auth.PinCode.Constants;
using prinevio.Sources.Pages.Auth.Utils;
using prinevio.Sources.Pages.Constants;
using NormeZo.CrossDevice;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Auth.PinCode
{
    public partial class PinCodePageBase
    {
        public PinCodeKeypad PinKeypad => Pin;
        public PinCodePageViewModelBase Vm => Vm<PinCodePageViewModelBase>();
        public NavigationBar NavigationBar => InternalNavigationBar;

        public PinCodePageBase(PinCodePageViewModelBase context) : base(context)
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar (this, false);
            BindingContext = context;

            if (Vm.IsCancelVisible)
                AddCancelButton();

            // The keypad calls back into the view model for each check, so the validation rule
            // lives in the subclass's override of ValidateCode.
            Pin.CodeValidator = Vm.ValidateCode;
        }

        private void AddCancelButton()
        {
            var cancelButton = new NormeZo.UIComponents.Controls.Buttons.BasicButton() { Style = PinCodePageStyles.CANCEL_BUTTON, Command = Vm.CancelCommand };
            NavigationBar.RightView = cancelButton;
            MainThread.Invoke(() =>
            {
                AutomationProperties.SetIsInAccessibleTree(cancelButton, true);
                AutomationProperties.SetName(cancelButton, cancelButton.Text);
            });
        }

        protected override void OnAppearing()
        {
            // Subscribing here and unsubscribing in OnDisappearing keeps one handler for each time
            // the page is visible, so a page shown again does not react twice to each change.
            if (Vm != null) Vm.PropertyChanged += OnVmPropertyChanged;
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            if (Vm != null) Vm.PropertyChanged -= OnVmPropertyChanged;
            base.OnDisappearing();
        }

        protected virtual void OnVmPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsErrorCritical" && Vm.IsErrorCritical && !string.IsNullOrWhiteSpace(Vm.ErrorMessage))
            {
                ShakeUtils.ShakeAndVibrate(PinKeypad, null);
            }
        }
    }
}

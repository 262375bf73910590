/*
 * Drives the login form: three regex validators decide whether the login button is enabled and
 * which entries show an error icon. The user id entry is bound to this page so it can show a
 * masked id. While masking is on, an 8-character id shows as its first four characters plus the
 * suffix, and the id validator accepts anything. Validator handlers are attached on appearing and
 * detached on disappearing or disposal, and each appearance turns masking back on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NormeZo.Extensions;
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Component;
using prinevio.Sources.Component.Navigation;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Login.Components;
using prinevio.Sources.Utils;
using Xamarin.Forms;
using NormeZo.Commons.Behaviors;

namespace prinevio.Sources.Pages.Login
{
    public partial class LoginPage : PeContentPage, IPageWithNavigationBar
    {
        private const string OBFUSCATED_SUFFIX = "****";
        private bool _isEntryObfuscationEnabled;

        public LoginPage() : base(App.Locator.Login)
        {
            InitializeComponent();
            LoginIdLayout.Padding = new Thickness(UIConstants.OnePixel);
            // The field starts false, so this runs the setter and installs the permissive pattern
            // before the entry binds to this page.
            IsEntryObfuscationEnabled = true;
            NavigationPage.SetHasNavigationBar(this, false);
            MyLoginEntry.BindingContext = this;
            Vm.PropertyChanged += HandleOnPropertyChanged;

            BtnLogin.Clicked += () =>
            {
                MyLoginEntry.FieldUnfocus();
                MyPasswordEntry.FieldUnfocus();
                MyPostCodeEntry.FieldUnfocus();
            };
        }

        public NavigationBar GetNavigationBar()
        {
            return NavigationBar;
        }

        private void HandleOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(Vm.UserId)))
            {
                OnPropertyChanged(nameof(ObfuscatedUserId));
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            //Refresh button login with new values from controller
            RefreshLoginButtonAndErrorIcons();
            RegisterEvents();

            // Re-enabling masking and re-raising the id makes a stored 8-character id appear
            // masked again on each visit.
            IsEntryObfuscationEnabled = true;
            OnPropertyChanged(nameof(ObfuscatedUserId));
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            UnRegisterEvents();
        }

        public string ObfuscatedUserId
        {
            get
            {
                // Example: UserId "12345678" gives "1234****"; any other length, or masking
                // already off, falls through.
                if (IsEntryObfuscationEnabled && Vm?.UserId?.Length == 8)
                    return Vm.UserId.Substring(0, 4) + OBFUSCATED_SUFFIX;

            // Masking stays off from here until the next appearance, and the setter swaps the
            // validator to the view model's pattern.
            IsEntryObfuscationEnabled = false;
                return Vm.UserId;
            }
            set
            {
                // While masked, the entry holds masked text, so it is not written back. Only an
                // edit below 8 characters, such as deleting one asterisk from "1234****", clears
                // the id so the user retypes it; a null value compares false and is ignored.
                if (!IsEntryObfuscationEnabled)
                    Vm.UserId = value;
                else if(value?.Length < 8)
                    Vm.UserId = string.Empty;
            }
        }

        bool IsEntryObfuscationEnabled
        {
            get { return _isEntryObfuscationEnabled; }
            set
            {
                if (value != _isEntryObfuscationEnabled)
                {
                    _isEntryObfuscationEnabled = value;

                    // The behaviour is removed and re-added around the pattern change so the entry
                    // runs with the new pattern; ".*" lets masked text pass.
                    MyLoginEntry.EntryBehaviors.Remove(LoginValidator);

                    LoginValidator.RegexPattern = value ? ".*" : Vm.UserIdRegexValidation;

                    MyLoginEntry.EntryBehaviors.Add(LoginValidator);
                }
            }
        }

        public override void RemoveListenersOnDispose()
        {
            UnRegisterEvents();
            base.RemoveListenersOnDispose();
        }

        private void RegisterEvents()
        {
            LoginValidator.PropertyChanged += RefreshLoginButtonAndErrorIcons;
            PasswordValidator.PropertyChanged += RefreshLoginButtonAndErrorIcons;
            PostcodeValidator.PropertyChanged += RefreshLoginButtonAndErrorIcons;
            // Removing first keeps a single subscription, since the constructor already
            // subscribed.
            Vm.PropertyChanged -= HandleOnPropertyChanged;
            Vm.PropertyChanged += HandleOnPropertyChanged;
        }

        private void UnRegisterEvents()
        {
            if (LoginValidator != null)
                LoginValidator.PropertyChanged -= RefreshLoginButtonAndErrorIcons;
            if (PasswordValidator != null)
                PasswordValidator.PropertyChanged -= RefreshLoginButtonAndErrorIcons;
            if (PostcodeValidator != null)
                PostcodeValidator.PropertyChanged -= RefreshLoginButtonAndErrorIcons;
            // The view model handler is attached again in RegisterEvents, so each appearance
            // re-raises the id.
            if (Vm != null)
                Vm.PropertyChanged -= HandleOnPropertyChanged;
        }

        //Handle event when Validator.IsValid change
        void RefreshLoginButtonAndErrorIcons(object sender, PropertyChangedEventArgs e)
        {
            RefreshLoginButtonAndErrorIcons();
        }

        void RefreshLoginButtonAndErrorIcons()
        {
            //Get IsValid from all validators
            BtnLogin.IsEnabled = LoginValidator.IsValid && PasswordValidator.IsValid && PostcodeValidator.IsValid;

            //Button image for login entry
            MyLoginEntry.ShowErrorIcon = ShouldShowErrorIcon(LoginValidator);

            //Same for password
            MyPasswordEntry.ShowErrorIcon = ShouldShowErrorIcon(PasswordValidator);

            //Same for postcode
            MyPostCodeEntry.ShowErrorIcon = ShouldShowErrorIcon(PostcodeValidator);
        }

        bool ShouldShowErrorIcon(RegexValidator validator)
        {
            // The icon shows only when the validator is invalid and ShowMessage is set; every
            // other combination returns false.
            if (!validator.IsValid && !validator.ShowMessage)
                return false;

            if (validator.IsValid)
                return false;

            if (validator.ShowMessage)
                return true;

            return false;
        }

        /// <summary>
        /// Hides the base Vm with a typed view model, fetched on each access.
        /// </summary>
        public new LoginViewModel Vm => base.Vm<LoginViewModel>();
    }
}

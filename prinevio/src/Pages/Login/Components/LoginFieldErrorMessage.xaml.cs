/*
 * A reusable field header that shows a label, plus an error line below it whose text and
 * visibility can be bound. Each of its three bindable properties has a callback that copies the
 * incoming value onto a child view declared in the XAML (MyFieldTitle or MyFieldErrorMessage). The
 * properties therefore drive the visuals, and the children are never read back. The defaults
 * (empty strings, false) are not pushed through the callbacks, so the children keep their XAML
 * state until a value is first set.
 */
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Login.Components
{
    public partial class LoginFieldErrorMessage : StackLayout
    {
        /// <summary>
        /// The callback runs on propertyChanging, before the value is stored, so it writes newValue
        /// rather than reading FieldLabel. A null string is passed through to the label unchanged.
        /// </summary>
        public static BindableProperty FieldLabelProperty = BindableProperty.Create(propertyName: "FieldLabel",
                                                                                    returnType: typeof(string),
                                                                                    declaringType: typeof(LoginFieldErrorMessage),
                                                                                    defaultValue: string.Empty,
                                                                                    defaultBindingMode: BindingMode.TwoWay,
                                                                                    propertyChanging: ((bindable, oldValue, newValue) =>
                                                                                    {
                                                                                        LoginFieldErrorMessage loginComponent = (LoginFieldErrorMessage)bindable;
                                                                                        loginComponent.MyFieldTitle.Text = (string)newValue;
                                                                                    }));
            
        /// <summary>
        /// Holds only the error text. Whether it appears is controlled separately by
        /// ShowErrorMessage, so the message can be set in advance and revealed later.
        /// </summary>
        public static BindableProperty ErrorMessageProperty = BindableProperty.Create(propertyName: "ErrorMessage",
                                                                                    returnType: typeof(string),
                                                                                    declaringType: typeof(LoginFieldErrorMessage),
                                                                                    defaultValue: string.Empty,
                                                                                    defaultBindingMode: BindingMode.TwoWay,
                                                                                    propertyChanging: ((bindable, oldValue, newValue) =>
                                                                                    {
                                                                                        LoginFieldErrorMessage loginComponent = (LoginFieldErrorMessage)bindable;
                                                                                        loginComponent.MyFieldErrorMessage.Text = (string)newValue;
                                                                                    }));
            
        /// <summary>
        /// Toggles IsVisible on the same error label that ErrorMessage fills. For example, setting
        /// ErrorMessage to a text and ShowErrorMessage to true shows that text, and setting false
        /// hides it without clearing the text.
        /// </summary>
        public static BindableProperty ShowErrorMessageProperty = BindableProperty.Create(propertyName: "ShowErrorMessage",
                                                                                    returnType: typeof(bool),
                                                                                    declaringType: typeof(LoginFieldErrorMessage),
                                                                                    defaultValue: false,
                                                                                    defaultBindingMode: BindingMode.TwoWay,
                                                                                    propertyChanging: ((bindable, oldValue, newValue) =>
                                                                                    {
                                                                                        LoginFieldErrorMessage loginComponent = (LoginFieldErrorMessage)bindable;
                                                                                        loginComponent.MyFieldErrorMessage.IsVisible = (bool)newValue;
                                                                                    }));
            
        public LoginFieldErrorMessage()
        {
            // Must run before any property callback, because the callbacks dereference the named
            // child views that this creates.
            InitializeComponent();
        }

        /// <summary>
        /// Wrapper over FieldLabelProperty so that setting it from code or XAML goes through
        /// SetValue and triggers the callback.
        /// </summary>
        public string FieldLabel
        {
            get { return (string)GetValue(FieldLabelProperty); }
            set { SetValue(FieldLabelProperty, value); }
        }

        /// <summary>
        /// Setting this alone does not make the message visible.
        /// </summary>
        public string ErrorMessage
        {
            get { return (string)GetValue(ErrorMessageProperty); }
            set { SetValue(ErrorMessageProperty, value); }
        }

        /// <summary>
        /// The getter returns the stored flag, not the label's current IsVisible.
        /// </summary>
        public bool ShowErrorMessage
        {
            get { return (bool)GetValue(ShowErrorMessageProperty); }
            set { SetValue(ShowErrorMessageProperty, value); }
        }
    }
}

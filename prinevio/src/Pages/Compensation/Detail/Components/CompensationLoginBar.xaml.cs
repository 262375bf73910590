/*
 * Login prompt bar that forwards three bindable properties (a command, a button caption and an
 * information text) to the button and label declared in its XAML. Each property uses a
 * propertyChanging callback, so the child control gets the incoming value before the bindable
 * property stores it. Because Xamarin.Forms does not run these callbacks for default values, the
 * children keep their XAML values until a value is actually assigned.
 */
using System.Windows.Input;
using NormeZo.Commons.Components;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.Detail.Components
{
    public partial class CompensationLoginBar : ZaltevanStackLayout
    {
        /// <summary>
        /// The bar keeps no command logic of its own: the bound command is handed straight to
        /// LoginButton, so taps run whatever command the page binds here.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            propertyName: "Command",
            returnType: typeof(ICommand),
            declaringType: typeof(CompensationLoginBar),
            defaultValue: default(ICommand),
            propertyChanging: (bindable, oldValue, newValue) => { ((CompensationLoginBar)bindable).LoginButton.Command = (ICommand)newValue; });

        /// <summary>
        /// The cast assumes a string or null, and null clears the label text.
        /// </summary>
        public static readonly BindableProperty InformationsTextProperty = BindableProperty.Create(
            propertyName: "InformationsText",
            returnType: typeof(string),
            declaringType: typeof(CompensationLoginBar),
            defaultValue: string.Empty,
            propertyChanging: (bindable, oldValue, newValue) => { ((CompensationLoginBar)bindable).LoginInformationsLabel.Text = (string)newValue; });

        public static readonly BindableProperty ButtonTextProperty = BindableProperty.Create(
            propertyName: "ButtonText",
            returnType: typeof(string),
            declaringType: typeof(CompensationLoginBar),
            defaultValue: string.Empty,
            propertyChanging: (bindable, oldValue, newValue) => { ((CompensationLoginBar)bindable).LoginButton.Text = (string)newValue; });

        public CompensationLoginBar()
        {
            InitializeComponent();
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            // Assigning through SetValue is what triggers the propertyChanging callback that
            // updates the button.
            set => SetValue(CommandProperty, value);
        }

        public string ButtonText
        {
            get => (string)GetValue(ButtonTextProperty);
            set => SetValue(ButtonTextProperty, value);
        }

        public string InformationsText
        {
            get => (string)GetValue(InformationsTextProperty);
            set => SetValue(InformationsTextProperty, value);
        }
    }
}

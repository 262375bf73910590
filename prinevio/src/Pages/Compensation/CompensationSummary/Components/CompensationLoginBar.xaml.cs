/*
 * Exposes three bindable properties that pass their values straight into named child controls of
 * the XAML layout: a login button and an information label. Each property's change callback copies
 * the new value onto its child, so a binding on this bar reaches the button's command and text and
 * the label's text.
 */
using System.Windows.Input;
using prinevio.Sources.Pages.Constants;
using NormeZo.Commons.Components;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.CompensationSummary.Components
{
    public partial class CompensationLoginBar : ZaltevanStackLayout
    {
        /// <summary>
        /// The default is null, and the callback runs only when the value changes, so the button's
        /// command is set once a different command is assigned.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create("Command", typeof(ICommand), typeof(CompensationLoginBar), default(ICommand), BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
            {
                ((CompensationLoginBar)bindable).LoginButton.Command = (ICommand)newValue;
            });

        /// <summary>
        /// The default is an empty string, so the label keeps its XAML text until a different
        /// string is set.
        /// </summary>
        public static readonly BindableProperty InformationsTextProperty =
            BindableProperty.Create("InformationsText", typeof(string), typeof(CompensationLoginBar), string.Empty, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
            {
                ((CompensationLoginBar)bindable).LoginInformationsLabel.Text = (string)newValue;
            });

        /// <summary>
        /// Works like the information text property but writes to the login button's text.
        /// </summary>
        public static readonly BindableProperty ButtonTextProperty =
            BindableProperty.Create("ButtonText", typeof(string), typeof(CompensationLoginBar), string.Empty, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
            {
                ((CompensationLoginBar)bindable).LoginButton.Text = (string)newValue;
            });

        public CompensationLoginBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting this goes through SetValue, which fires the callback above and updates the
        /// button.
        /// </summary>
        public ICommand Command
        {
            get
            {
                return (ICommand)GetValue(CommandProperty);
            }

            set
            {
                SetValue(CommandProperty, value);
            }
        }

        public string ButtonText
        {
            get
            {
                return (string)GetValue(ButtonTextProperty);
            }

            set
            {
                SetValue(ButtonTextProperty, value);
            }
        }

        public string InformationsText
        {
            get
            {
                return (string)GetValue(InformationsTextProperty);
            }

            set
            {
                SetValue(InformationsTextProperty, value);
            }
        }
    }
}

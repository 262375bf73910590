/*
 * Shows a label alongside an icon as a clickable view, with three bindable properties that are
 * forwarded into its XAML children and the base click command. Each property's propertyChanging
 * callback copies the new value into ButtonLabel.Text, ButtonIcon.Style or ClickedCommand. This
 * means the children receive a value before the bindable store holds it. The callbacks dereference
 * the named children, so they depend on InitializeComponent having created them.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;
using NormeZo.UIComponents.Views.ContentViews;
using Xamarin.Forms;
namespace prinevio.Sources.Pages.Component
{
    public partial class ButtonWithRightIcon : ClickableContentView
    {
        /// <summary>
        /// The callback casts the bindable to this class and writes straight to the label, so the
        /// label only changes when Text is actually assigned.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            "Text",
            typeof(string),
            typeof(ButtonWithRightIcon),
            default(string),
            BindingMode.TwoWay,
            propertyChanging: (bindable, oldValue, newValue) => ((ButtonWithRightIcon)bindable).ButtonLabel.Text = (string)newValue);

        public static readonly BindableProperty IconStyleProperty = BindableProperty.Create(
            "IconStyle",
            typeof(Style),
            typeof(ButtonWithRightIcon),
            default(Style),
            BindingMode.TwoWay,
            propertyChanging: (bindable, oldValue, newValue) => ((ButtonWithRightIcon)bindable).ButtonIcon.Style = (Style)newValue);

        /// <summary>
        /// Assigning Command replaces ClickedCommand on the base view, and assigning null clears
        /// it.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            "Command",
            typeof(ICommand),
            typeof(ButtonWithRightIcon),
            default(ICommand),
            BindingMode.TwoWay,
            propertyChanging: (bindable, oldValue, newValue) => ((ButtonWithRightIcon)bindable).ClickedCommand = (ICommand)newValue);

        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }
            set
            {
                SetValue(TextProperty, value);
            }
        }

        public Style IconStyle
        {
            get
            {
                return (Style)GetValue(IconStyleProperty);
            }
            set
            {
                SetValue(IconStyleProperty, value);
            }
        }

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

        /// <summary>
        /// InitializeComponent builds ButtonLabel and ButtonIcon, which the property callbacks
        /// depend on.
        /// </summary>
        public ButtonWithRightIcon()
        {
            InitializeComponent();
        }
    }
}

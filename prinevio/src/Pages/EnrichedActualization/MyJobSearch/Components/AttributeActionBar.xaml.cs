/*
 * Wraps a main and a secondary action button in a Grid and exposes six bindable properties, a
 * command, a text and a style for each button, so a page can set up both buttons from XAML or
 * bindings. Each property's change callback passes the new value straight to the matching named
 * button created by InitializeComponent. The constructor copies the two default styles onto the
 * buttons, because the change callbacks do not run for a default value that was never set.
 */
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using NormeZo.UIComponents.Controls.Buttons;

using prinevio.Sources.Pages.Constants;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttributeActionBar : Grid
    {
        /// <summary>
        /// The callback runs when a value is set or bound and assigns the new command to the main
        /// button; the default is null, so the button has no command until one is given.
        /// </summary>
        public static readonly BindableProperty MainCommandProperty =
            BindableProperty.Create(nameof(MainCommand), typeof(ICommand),
                typeof(AttributeActionBar), null, propertyChanged: (bindable, oldValue, newValue) =>
                {
                    (bindable as AttributeActionBar).MainActionButton.Command = (ICommand)newValue;
                });

        /// <summary>
        /// Same pattern as the main command, applied to the secondary button.
        /// </summary>
        public static readonly BindableProperty SecondaryCommandProperty =
            BindableProperty.Create(nameof(SecondaryCommand), typeof(ICommand),
                typeof(AttributeActionBar), null, propertyChanged: (bindable, oldValue, newValue) =>
                {
                    (bindable as AttributeActionBar).SecondaryActionButton.Command = (ICommand)newValue;
                });

        /// <summary>
        /// Text is forwarded unchanged, so setting null sets the main button label to null.
        /// </summary>
        public static readonly BindableProperty MainActionTextProperty =
            BindableProperty.Create(nameof(MainActionText), typeof(string),
                typeof(AttributeActionBar), null, propertyChanged: (bindable, oldValue, newValue) =>
                {
                    (bindable as AttributeActionBar).MainActionButton.Text = (string)newValue;
                });

        public static readonly BindableProperty SecondaryActionTextProperty =
            BindableProperty.Create(nameof(SecondaryActionText), typeof(string),
                typeof(AttributeActionBar), null, propertyChanged: (bindable, oldValue, newValue) =>
                {
                    (bindable as AttributeActionBar).SecondaryActionButton.Text = (string)newValue;
                });

        /// <summary>
        /// Unlike the commands and texts, the style has a non-null default from StylesConstants;
        /// setting it later replaces that style on the main button through this callback.
        /// </summary>
        public static readonly BindableProperty MainActionStyleProperty =
            BindableProperty.Create(nameof(MainActionStyle), typeof(Style),
                typeof(AttributeActionBar), StylesConstants.ATTRIBUTE_MAIN_ACTION_BUTTON,
                propertyChanged: (bindable, oldValue, newValue) => 
                    (bindable as AttributeActionBar).MainActionButton.Style = (Style)newValue);

        public static readonly BindableProperty SecondaryActionStyleProperty =
            BindableProperty.Create(nameof(SecondaryActionStyle), typeof(Style),
                typeof(AttributeActionBar), StylesConstants.ATTRIBUTE_SECONDARY_ACTION_BUTTON,
                propertyChanged: (bindable, oldValue, newValue) =>
                    (bindable as AttributeActionBar).SecondaryActionButton.Style = (Style)newValue);

        /// <summary>
        /// The CLR properties only wrap the bindable properties, so setting them in code goes
        /// through the same change callbacks.
        /// </summary>
        public ICommand MainCommand
        {
            set => SetValue(MainCommandProperty, value);
            get => (ICommand)GetValue(MainCommandProperty);
        }

        public ICommand SecondaryCommand
        {
            set => SetValue(SecondaryCommandProperty, value);
            get => (ICommand)GetValue(SecondaryCommandProperty);
        }

        public string MainActionText
        {
            set => SetValue(MainActionTextProperty, value);
            get => (string)GetValue(MainActionTextProperty);
        }

        public string SecondaryActionText
        {
            set => SetValue(SecondaryActionTextProperty, value);
            get => (string)GetValue(SecondaryActionTextProperty);
        }

        public Style MainActionStyle
        {
            set => SetValue(MainActionStyleProperty, value);
            get => (Style)GetValue(MainActionStyleProperty);
        }

        public Style SecondaryActionStyle
        {
            set => SetValue(SecondaryActionStyleProperty, value);
            get => (Style)GetValue(SecondaryActionStyleProperty);
        }

        /// <summary>
        /// InitializeComponent must run first, since it creates MainActionButton and
        /// SecondaryActionButton, which the next two lines style.
        /// </summary>
        public AttributeActionBar()
        {
            InitializeComponent();
            // Reading the getters here yields the defaults, so the buttons get the attribute
            // styles even when a page never sets MainActionStyle or SecondaryActionStyle.
            MainActionButton.Style = MainActionStyle;
            SecondaryActionButton.Style = SecondaryActionStyle;
        }
    }
}

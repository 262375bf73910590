/*
 * Extends Switch with bindable properties for a command, for on, off and disabled colors, and for
 * on and off captions. The wrappers only read and write bindable values. Nothing in this class
 * runs Command when the switch toggles, and nothing applies the colors or captions.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    public class ZaltevanSwitch : Switch
    {
        /// <summary>
        /// The command defaults to null, so no command is set until one is bound or assigned.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(ZaltevanSwitch), null, BindingMode.OneWay);
        /// <summary>
        /// The color properties default to Color.Default, the Xamarin.Forms value meaning no
        /// explicit color. This lets a reader tell an unset color from any real one.
        /// </summary>
        public static readonly BindableProperty ColorProperty = BindableProperty.Create("Color", typeof(Color), typeof(ZaltevanSwitch), Color.Default, BindingMode.OneWay);
        /// <summary>
        /// TextOn and TextOff pass no binding mode, so they take Create's default of OneWay. Their
        /// null default means no caption has been set.
        /// </summary>
        public static readonly BindableProperty TextOnProperty = BindableProperty.Create("TextOn", typeof(string), typeof(ZaltevanSwitch), null);
        public static readonly BindableProperty TextOffProperty = BindableProperty.Create("TextOff", typeof(string), typeof(ZaltevanSwitch), null);
        public static readonly BindableProperty OffColorProperty = BindableProperty.Create("OffColor", typeof(Color), typeof(ZaltevanSwitch), Color.Default, BindingMode.OneWay);
        public static readonly BindableProperty DisabledColorProperty = BindableProperty.Create("DisabledColor", typeof(Color), typeof(ZaltevanSwitch), Color.Default, BindingMode.OneWay);

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public string TextOn
        {
            get { return (string)GetValue(TextOnProperty); }
            set { SetValue(TextOnProperty, value); }
        }

        public string TextOff
        {
            get { return (string)GetValue(TextOffProperty); }
            set { SetValue(TextOffProperty, value); }
        }

        public Color OffColor
        {
            get { return (Color)GetValue(OffColorProperty); }
            set { SetValue(OffColorProperty, value); }
        }

        public Color DisabledColor
        {
            get { return (Color)GetValue(DisabledColorProperty); }
            set { SetValue(DisabledColorProperty, value); }
        }
    }
}

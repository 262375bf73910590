/*
 * A plain View with one bindable Color. Its default is default(Color), not the Color.Default used
 * in the switch, and the class defines no drawing of its own.
 */
using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    public class ZaltevanSpinner : View
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create("Color", typeof(Color), typeof(ZaltevanSpinner), default(Color), BindingMode.OneWay);

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }
    }
}

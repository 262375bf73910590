/*
 * A StackLayout subclass that adds no members and has an empty constructor.
 */
namespace NormeZo.Commons.Components
{
    public class ZaltevanShadowStackLayout : Xamarin.Forms.StackLayout
    {
        public ZaltevanShadowStackLayout()
        {
        }
    }
}

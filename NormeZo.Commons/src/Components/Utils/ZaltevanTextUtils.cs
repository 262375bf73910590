/*
 * Measures how much space text needs by handing each request to the platform implementation
 * registered with the Xamarin.Forms DependencyService.
 */
using Xamarin.Forms;

namespace NormeZo.Commons.Components.Utils
{
    public class ZaltevanTextUtils : IZaltevanTextUtils
    {
        public Size DesiredSize(string text, double fontSize, string fontFamily)
        {
          
            // The registered implementation is looked up on every call rather than stored.
            return DependencyService.Get<IZaltevanTextUtils>().DesiredSize(text, fontSize, fontFamily);
        }
    }
}

using Xamarin.Forms;

namespace NormeZo.Commons.Components.Utils
{
    /// <summary>
    /// Size a text takes when drawn with the given font; the platform measures it.
    /// </summary>
    public interface IZaltevanTextUtils
    {
        Size DesiredSize(string text, double fontSize, string fontFamily);
    }
}

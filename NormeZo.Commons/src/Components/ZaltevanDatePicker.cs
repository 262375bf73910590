using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    /// <summary>
    /// DatePicker of the Commons components, drawn by its platform renderer.
    /// </summary>
    public class ZaltevanDatePicker : DatePicker
    {
    }
}

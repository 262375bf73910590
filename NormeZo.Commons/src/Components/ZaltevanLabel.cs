using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    /// <summary>
    /// Label of the Commons components, drawn by its platform renderer.
    /// </summary>
    public class ZaltevanLabel : Label
    {
    }
}

using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    /// <summary>
    /// RelativeLayout base of the composite Commons controls.
    /// </summary>
    public class ZaltevanRelativeLayout : RelativeLayout
    {
    }
}

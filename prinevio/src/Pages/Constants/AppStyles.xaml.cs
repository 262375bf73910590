using Xamarin.Forms;

namespace prinevio.Sources.Pages.Constants
{
    /// <summary>
    /// The app's styles, by key (see StylesConstants).
    /// </summary>
    public partial class AppStyles : ResourceDictionary
    {
        public AppStyles()
        {
            InitializeComponent();
        }
    }
}

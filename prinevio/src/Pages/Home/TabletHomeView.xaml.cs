/*
 * A StackLayout whose child views come from its paired XAML, compiled at build time.
 */
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TabletHomeView : StackLayout
    {
        public TabletHomeView()
        {
            // Builds the children declared in XAML; without this call the layout stays empty.
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a view whose content is declared in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Home.Candidate
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CandidateHomeView : ContentView
    {
        public CandidateHomeView()
        {
            // Loads the children declared in XAML; without this call the view shows nothing.
            InitializeComponent();
        }
    }
}

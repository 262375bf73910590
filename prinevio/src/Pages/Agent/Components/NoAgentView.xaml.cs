/*
 * Loads the markup of a XAML-defined stack layout and adds no behaviour of its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoAgentView : StackLayout
    {
        public NoAgentView()
        {
            InitializeComponent();
        }
    }
}

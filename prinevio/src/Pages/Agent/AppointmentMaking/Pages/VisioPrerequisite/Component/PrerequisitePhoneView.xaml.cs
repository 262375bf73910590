/*
 * Code-behind for a StackLayout view whose XAML is compiled ahead of time; the constructor only
 * loads that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.VisioPrerequisite.Component
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrerequisitePhoneView : StackLayout
    {
        public PrerequisitePhoneView()
        {
            InitializeComponent();
        }
    }
}

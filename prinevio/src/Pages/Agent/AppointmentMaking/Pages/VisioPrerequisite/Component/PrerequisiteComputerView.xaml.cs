/*
 * Code-behind for a XAML view; its constructor only builds the controls declared in the view's
 * markup.
 */
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.VisioPrerequisite.Component
{
    public partial class PrerequisiteComputerView
    {
        public PrerequisiteComputerView()
        {
            InitializeComponent();
        }
    }
}

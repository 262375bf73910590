using NormeZo.DI;
using System.Windows.Input;
using prinevio.Sources.Domains.Agent;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agent.Components
{
    public partial class AgentSubjectActionView : ContentView
    {
        public AgentSubjectActionView()
        {
            InitializeComponent();
            // Taken from the container, so the XAML bindings target this view model rather than an
            // inherited context.
            BindingContext = DependencyResolver.Current.Resolve<AgentSubjectActionViewModel>();
        }

        /// <summary>
        /// Throws InvalidCastException if a parent sets BindingContext to another type.
        /// </summary>
        public AgentSubjectActionViewModel Vm => (AgentSubjectActionViewModel)BindingContext;

        /// <summary>
        /// Handles inner content with an external command to close the view and the selected agent choosen by its components parent.
        /// </summary>
        public void Initialize(ICommand closeCommand, AgentData agent)
        {
            Vm.Initialize(closeCommand, agent);
        }
    }
}

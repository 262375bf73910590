/*
 * Code-behind for a Xamarin.Forms view whose layout is declared in its paired XAML.
 */
using SeldeTo.Core.Localization;
using NormeZo.UIComponents.DesignSystem.Styles;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Result.Component
{
    public partial class SimulatorCriteriaView
    {
        public SimulatorCriteriaView()
        {
            // Builds the XAML-declared elements; without this call the view stays empty.
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a gesture-enabled button view whose only logic is building its XAML-defined
 * content when constructed.
 */
using prinevio.Sources.Pages.Constants;
using NormeZo.Commons.Components;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.CompensationSummary.Components
{
    public partial class BackToWorkSimulatorButton : ZaltevanGestureView
    {
        public BackToWorkSimulatorButton()
        {
            InitializeComponent();
        }
    }
}

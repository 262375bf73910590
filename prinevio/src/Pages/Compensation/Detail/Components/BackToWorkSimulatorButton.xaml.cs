/*
 * Defines a gesture-enabled button view whose content and layout come entirely from its XAML
 * markup.
 */
using prinevio.Sources.Pages.Constants;
using NormeZo.Commons.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Compensation.Detail.Components
{
    public partial class BackToWorkSimulatorButton : ZaltevanGestureView
    {
        public BackToWorkSimulatorButton()
        {
            InitializeComponent();
        }
    }
}

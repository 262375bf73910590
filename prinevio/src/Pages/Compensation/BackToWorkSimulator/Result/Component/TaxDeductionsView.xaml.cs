/*
 * Code-behind for a XAML-defined view that extends ExpandableContentView and adds no logic of its
 * own.
 */
using NormeZo.UIComponents.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
namespace prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Result.Component
{
    public partial class TaxDeductionsView : ExpandableContentView
    {
        public TaxDeductionsView()
        {
            // Loads the paired XAML markup; the elements it declares don't exist until this call
            // runs.
            InitializeComponent();
        }
    }
}

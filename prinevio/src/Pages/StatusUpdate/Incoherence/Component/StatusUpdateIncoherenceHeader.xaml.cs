/*
 * Code-behind for a StackLayout header whose content is built from its XAML markup by
 * InitializeComponent.
 */
using NormeZo.Forms.Extras;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusUpdate.Incoherence.Component
{
    public partial class StatusUpdateIncoherenceHeader : StackLayout
    {
        public StatusUpdateIncoherenceHeader()
        {
            InitializeComponent();
        }
    }
}

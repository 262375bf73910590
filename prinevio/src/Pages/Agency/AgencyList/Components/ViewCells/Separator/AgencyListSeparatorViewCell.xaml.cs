/*
 * Compiled XAML view cell drawn for separator items; its constructor only loads the layout.
 */
using NormeZo.UIComponents.DesignSystem;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells.Separator
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AgencyListSeparatorViewCell : ViewCell
    {
        public AgencyListSeparatorViewCell()
        {
            InitializeComponent();
        }
    }
}

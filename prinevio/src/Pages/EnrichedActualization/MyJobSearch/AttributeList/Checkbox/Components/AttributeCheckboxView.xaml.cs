/*
 * Code-behind for an absolute-layout checkbox view whose markup is compiled at build time; its
 * constructor only loads that XAML.
 */
using prinevio.Sources.Pages.Constants;
using NormeZo.UIComponents.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeList.Checkbox.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttributeCheckboxView : AbsoluteLayout
    {
        public AttributeCheckboxView()
        {
            InitializeComponent();
        }
    }
}

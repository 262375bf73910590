/*
 * Code-behind for a Xamarin.Forms content view whose layout lives entirely in its XAML.
 */
using prinevio.Sources.Pages.Constants;
using NormeZo.UIComponents.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Components
{
    public partial class InformationBlockView : UIContentView
    {
        public InformationBlockView()
        {
            // Builds the XAML-declared children; without it the view has no content.
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a StackLayout whose children are declared in its paired XAML markup.
 */
using NormeZo.Forms.Extras.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static prinevio.Sources.Pages.Constants.UIConstants;

namespace prinevio.Sources.Pages.Upload.Detail.Components
{
    public partial class UploadDetailWarning : StackLayout
    {
        public UploadDetailWarning ()
        {
            // Builds the XAML-defined children; named elements stay null until this call runs.
            InitializeComponent ();
        }
    }
}

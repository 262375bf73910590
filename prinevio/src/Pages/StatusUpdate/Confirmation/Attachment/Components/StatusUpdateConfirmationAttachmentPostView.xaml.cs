/*
 * Code-behind for a StackLayout whose child views are declared in its XAML, compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusUpdateConfirmationAttachmentPostView : StackLayout
    {
        public StatusUpdateConfirmationAttachmentPostView()
        {
            // Loads the XAML-declared children; without this call the layout stays empty.
            InitializeComponent();
        }
    }
}

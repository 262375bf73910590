/*
 * A StackLayout-based view whose child elements are declared in its paired XAML markup.
 */
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment.Components
{
    public partial class StatusUpdateConfirmationAttachmentUploadView : StackLayout
    {
        public StatusUpdateConfirmationAttachmentUploadView()
        {
            // Loads the XAML-declared children; without this call the layout stays empty.
            InitializeComponent();
        }
    }
}

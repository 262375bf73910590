/*
 * Scrollable view whose content is declared in its paired XAML, compiled at build time.
 */
using prinevio.Sources.Pages.Constants;
using NormeZo.Forms.Extras.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DacConfirmationAttachmentUploadView : ScrollView
    {
        public DacConfirmationAttachmentUploadView()
        {
            // Without this call the XAML-declared children are never created.
            InitializeComponent();
        }
    }
}

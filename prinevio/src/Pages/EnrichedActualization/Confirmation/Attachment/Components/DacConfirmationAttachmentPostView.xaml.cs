/*
 * A Xamarin.Forms scroll view with XAML-built content that passes binding-context changes to its
 * base class only for non-null contexts.
 */
namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment.Components
{
    using Xamarin.Forms;

    public partial class DacConfirmationAttachmentPostView : ScrollView
    {
        public DacConfirmationAttachmentPostView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            // A null context skips the base handler, so BindingContextChanged is not raised for
            // it.
            if (this.BindingContext != null)
            {
                base.OnBindingContextChanged();
            }
        }
    }
}

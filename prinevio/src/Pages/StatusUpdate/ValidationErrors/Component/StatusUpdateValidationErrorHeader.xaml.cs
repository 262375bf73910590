/*
 * A StackLayout subclass with no logic of its own; its contents come from the paired XAML.
 */
using Xamarin.Forms;
using prinevio.Sources.Pages.StatusUpdate.Component;
using SeldeTo.Core.Localization;

namespace prinevio.Sources.Pages.StatusUpdate.ValidationErrors.Component
{
    public partial class StatusUpdateValidationErrorHeader : StackLayout
    {
        public StatusUpdateValidationErrorHeader()
        {
            // Without this call the children declared in XAML are never created.
            InitializeComponent();
        }

    }
}

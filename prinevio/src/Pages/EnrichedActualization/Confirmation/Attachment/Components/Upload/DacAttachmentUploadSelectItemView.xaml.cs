/*
 * Renders one selectable attachment row. When the binding context becomes a
 * DacAttachmentUploadSelectItemViewModel, the view copies its title into the label and
 * accessibility name, sets the font by upload state, and routes clicks to the select command with
 * the attachment as parameter. Any other context, null included, resets the row to an empty title,
 * medium font and no command. The view model is immutable and built from attachment data.
 */
using System.Windows.Input;
using NormeZo.UIComponents.Views.Labels;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.UIComponents.Views.ContentViews;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment.Components.Upload
{
    public partial class DacAttachmentUploadSelectItemView : ClickableContentView
    {
        public DacAttachmentUploadSelectItemView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is DacAttachmentUploadSelectItemViewModel viewModel)
            {
                UpdateTitle(viewModel.Title);
                UpdateTitleStyle(viewModel.IsAlreadyUploaded);
                ClickedCommand = viewModel.SelectCommand;
                ClickedCommandParameter = viewModel.Attachment;
            }
            else
            {
                // Resetting here means a row whose context is removed or replaced with another
                // type keeps no earlier command or title.
                UpdateTitle(string.Empty);
                UpdateTitleStyle(false);
                ClickedCommand = null;
                ClickedCommandParameter = null;
            }
        }

        private void UpdateTitle(string text)
        {
            TitleLabel.Text = text;
            // A null title gives a null accessibility name instead of calling FormatAccessible.
            AccessibilityName = text?.FormatAccessible();
        }

        private void UpdateTitleStyle(bool isAlreadyUploaded)
        {
            // For example, true selects the light font and false selects the medium font.
            TitleLabel.FontFamily = isAlreadyUploaded ? UIConstants.FONT_FAMILY_LIGHT : UIConstants.FONT_FAMILY_MEDIUM;
        }
    }

    public class DacAttachmentUploadSelectItemViewModel
    {
        public DacAttachmentUploadSelectItemViewModel(DacAttachmentData attachment, bool isAlreadyUploaded, ICommand selectCommand)
        {
            Attachment = attachment;
            // Title is read from the attachment once, at construction.
            Title = attachment.DisplayText;
            IsAlreadyUploaded = isAlreadyUploaded;
            SelectCommand = selectCommand;
        }

        public DacAttachmentData Attachment { get; }
        public string Title { get; }
        public bool IsAlreadyUploaded { get; }
        public ICommand SelectCommand { get; }
    }
}

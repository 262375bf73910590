/*
 * Code-behind for an image popup body that shows an image with a title and a message, and callers
 * set each visual setting through one Update method per property. Setting the image source, the
 * title or the message also recomputes that element's visibility. The message label's accessible
 * name comes from a separate accessible message when one is set, and from the message text
 * otherwise. AccessibleFocusView picks the title or the message as the view to focus.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using NormeZo.UIComponents.Views.Images;

namespace NormeZo.UIComponents.Views.Popups.Internal
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InternalImagePopupContent : InternalPopupLayout
    {
        /// <summary>
        /// These passes must follow InitializeComponent, which creates the image and labels they
        /// read, and they bring each visibility and the accessible name in line with the values
        /// present after loading.
        /// </summary>
        internal InternalImagePopupContent()
        {
            InitializeComponent();
            UpdateImageVisibility();
            UpdateTitleVisibility();
            UpdateMessageVisibility();
            UpdateAccessibility();
        }

        public void UpdateContainerImageTextPadding(Thickness padding)
        {
            ImageTextLayout.Padding = padding;
        }

        public void UpdateImageTextSpacing(double spacing)
        {
            ImageTextLayout.Spacing = spacing;
        }

        public void UpdateTitleMessageSpacing(double spacing)
        {
            TitleMessageLayout.Spacing = spacing;
        }

        public void UpdateImageWidthRequest(double widthRequest)
        {
            ImageView.WidthRequest = widthRequest;
        }

        public void UpdateImageHeightRequest(double heightRequest)
        {
            ImageView.HeightRequest = heightRequest;
        }

        public void UpdateImageSource(ImageSource source)
        {
            ImageView.Source = source;
            UpdateImageVisibility();
        }

        private void UpdateImageVisibility()
        {
            // The image is hidden both for a null source and for a non-null source that reports
            // IsEmpty.
            ImageView.IsVisible = ImageView.Source != null && !ImageView.Source.IsEmpty;
        }

        public void UpdateTitleFontFamily(string fontFamily)
        {
            TitleLabel.FontFamily = fontFamily;
        }

        public void UpdateTitleFontAttributes(FontAttributes fontAttributes)
        {
            TitleLabel.FontAttributes = fontAttributes;
        }

        public void UpdateTitleFontSize(double fontSize)
        {
            TitleLabel.FontSize = fontSize;
        }

        public void UpdateTitleTextColor(Color textColor)
        {
            TitleLabel.TextColor = textColor;
        }

        public void UpdateTitleHorizontalAlignment(TextAlignment alignment)
        {
            TitleLabel.HorizontalTextAlignment = alignment;
        }

        public void UpdateTitle(string text)
        {
            TitleLabel.Text = text;
            UpdateTitleVisibility();
        }

        private void UpdateTitleVisibility()
        {
            // Whitespace counts as empty, so a title of "   " hides the label and
            // AccessibleFocusView then returns MessageLabel.
            TitleLabel.IsVisible = !String.IsNullOrWhiteSpace(TitleLabel.Text);
        }

        public void UpdateMessageFontFamily(string fontFamily)
        {
            MessageLabel.FontFamily = fontFamily;
        }

        public void UpdateMessageFontAttributes(FontAttributes fontAttributes)
        {
            MessageLabel.FontAttributes = fontAttributes;
        }

        public void UpdateMessageFontSize(double fontSize)
        {
            MessageLabel.FontSize = fontSize;
        }

        public void UpdateMessageTextColor(Color textColor)
        {
            MessageLabel.TextColor = textColor;
        }

        public void UpdateMessageHorizontalAlignment(TextAlignment alignment)
        {
            MessageLabel.HorizontalTextAlignment = alignment;
        }

        public void UpdateMessage(string text)
        {
            // The text, visibility and accessible name are updated together, and when no
            // accessible message is set the new text becomes the label's accessible name.
            MessageLabel.Text = text;
            UpdateMessageVisibility();
            UpdateAccessibility();
        }

        private void UpdateMessageVisibility()
        {
            MessageLabel.IsVisible = !String.IsNullOrWhiteSpace(MessageLabel.Text);
        }

        /// <summary>
        /// When set, this replaces the message text as the message label's accessible name, and
        /// null or whitespace falls back to the visible text.
        /// </summary>
        private string _accessibleMessage;
        public void UpdateAccessibleMessage(string text)
        {
            _accessibleMessage = text;
            UpdateAccessibility();
        }

        /// <summary>
        /// For example, an accessible message of " " with message text "Saved" sets the name to
        /// "Saved", and if both are null the name is set to null.
        /// </summary>
        private void UpdateAccessibility()
        {
            string message = _accessibleMessage;
            if (String.IsNullOrWhiteSpace(_accessibleMessage))
                message = MessageLabel.Text;

            AutomationProperties.SetName(MessageLabel, message);
        }


        /// <summary>
        /// This depends on TitleLabel.IsVisible, which only UpdateTitleVisibility sets in this
        /// class, so the choice follows the last title passed to UpdateTitle.
        /// </summary>
        public View AccessibleFocusView => TitleLabel.IsVisible ? TitleLabel : MessageLabel;

    }
}

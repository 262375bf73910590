/*
 * Holds the image source, title, message, button labels and display options of one popup. Each
 * style property forwards to PopupStyles, so every read builds a new Style.
 */
using System.Collections.Generic;
using prinevio.Sources.Pages.Popups.Styles;
using Xamarin.Forms;
using XamarinUIComponents = NormeZo.UIComponents.Views.Popups;

namespace prinevio.Sources.Pages.Popups.Configuration
{
    public class PopupConfiguration
    {
        public TextAlignment MessageHorizontalAlignment { get; set; } = TextAlignment.Center;

        public bool HasCancelButton { get; set; } = true;

        public string ImageSource { get; }

        public string Title { get; }

        public string Message { get; }

        /// <summary>
        /// Nullable; it defaults to 1 and callers may set it to null.
        /// </summary>
        public int? MainButtonIndex { get; set; } = 1;

        public IEnumerable<string> ButtonLabels { get; }

        public bool CanBeDismissedWithAndroidBackButton { get; set; } = true;

        /// <summary>
        /// Null strings become empty strings. The labels are copied into a new list, so later
        /// changes to the caller's array do not show. Calling with no labels gives an empty list.
        /// </summary>
        public PopupConfiguration(string imageSource, string title, string message, params string[] buttonLabels)
        {
            ImageSource = imageSource ?? string.Empty;
            Title = title ?? string.Empty;
            Message = message ?? string.Empty;

            ButtonLabels = new List<string>(buttonLabels);
        }

        public Style ImagePopupStyle => PopupStyles.GetImagePopupStyle();

        public Style MessagePopupStyle => PopupStyles.GetMessagePopupStyle();

        public Style ButtonStyle => PopupStyles.GetPopupButtonStyle();

        public Style MainButtonStyle => PopupStyles.GetPopupMainButtonStyle();

        public Style SeparatorStyle => PopupStyles.GetPopupSeparatorStyle();
    }
}

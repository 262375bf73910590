/*
 * Turns attachment codes into localized, user-facing text and shows status-update help popups.
 * BuildAttachmentList calls ConvertCodeToText for each code, and ConvertCodeToText looks up a
 * resource string through a provider resolved lazily from the dependency resolver. The "§"
 * character serves as a formatting marker that is kept or stripped depending on withFormating.
 * StatusUpdatePopupHelper is independent of the list building and only configures and shows a
 * message popup.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Pages.Popups;
using prinevio.Sources.Pages.Popups.Configuration;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Popups;
using NormeZo.DI;
using NormeZo.Localization;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusUpdate.Utils
{
    public static class StatusUpdateAttachmentHelper
    {
        /// <summary>
        /// Null or empty input returns an empty string; blank codes are skipped. For example, codes
        /// ["A","B"] with prefix "-" give "- textA\n§- textB". The separator is added only once
        /// result is non-blank, so a first entry that resolves to nothing gets no leading newline.
        /// </summary>
        public static string BuildAttachmentList(ICollection<string> codes, string prefix, bool withFormating)
        {
            var result = string.Empty;

            if (codes != null && codes.Count > 0)
            {
                foreach (var code in codes)
                {
                    if (!string.IsNullOrWhiteSpace(code))
                    {
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            result = string.Format("{0}\n§", result);
                        }
                        if (!string.IsNullOrWhiteSpace(prefix))
                        {
                            result = string.Format("{0}{1} ", result, prefix);
                        }
                        result = string.Format("{0}{1}", result, StatusUpdateAttachmentHelper.ConvertCodeToText(code, withFormating));
                    }
                }
                // Removes the "§" markers that the separators added; marker-free resource text was
                // already cleaned by ConvertCodeToText.
                if(!withFormating)
                {
                    result = result.Replace("§", "");
                }
            }

            return result;
        }

        public static string ConvertCodeToText(string code, bool withFormating)
        {
            // The resource key is the fixed name with the code appended; the lookup may yield
            // null, which the null-conditional Replace below tolerates.
            string result = LocalizationResxProvider.ResourceManager.GetString($"StatusUpdateAttachmentDocumentNeeded{code}");

            if (!withFormating)
            {
                result = result?.Replace("§", "");
            }

            return result;
        }

        static ILocalizationResxProvider _localizationResxProvider;
        /// <summary>
        /// Resolved on first access and cached in the static field for later calls.
        /// </summary>
        static ILocalizationResxProvider LocalizationResxProvider => _localizationResxProvider ?? (_localizationResxProvider = DependencyResolver.Current.Resolve<ILocalizationResxProvider>());
    }

    public class StatusUpdatePopupHelper
    {
        public static Task<PopupResult> ShowPopup(IPopupService popupService, string title, string message)
        {
            var popupConfiguration = new PopupConfiguration(
                null, title, message,
                AppResources.PopupHelpStatusUpdateDetailButton);
            // Messages containing a bullet are start-aligned so their list lines share one left
            // edge; other messages are centered.
            popupConfiguration.MessageHorizontalAlignment = message.Contains("•") ?
                TextAlignment.Start :
                TextAlignment.Center;

            return popupService.ShowMessagePopup(popupConfiguration);
        }
    }
}

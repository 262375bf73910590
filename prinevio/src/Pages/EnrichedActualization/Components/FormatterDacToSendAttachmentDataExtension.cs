/*
 * Extension helpers that turn DAC attachment data into a bulleted text block and join address
 * parts with comma plus newline. Both return strings meant for display.
 */
#region Imports

using System.Collections.Generic;
using System.Linq;

using prinevio.Sources.Model.EnrichedActualization.Data;

using NormeZo.Utils.Collections;
using NormeZo.Utils.Extensions.Strings;

#endregion

namespace prinevio.Sources.Pages.EnrichedActualization.Components
{
    public static class FormatterDacToSendAttachmentDataExtension
    {
        #region Methods

        public static string BuildAttachmentListWithBullet(
            this IEnumerable<DacAttachmentData> attachments)
        {
            // When IsNullOrEmpty reports true, the result is null rather than an empty string, so
            // callers must handle null.
            if (attachments.IsNullOrEmpty())
            {
                return null;
            }

            // Each attachment becomes one "• " line, joined by newlines. For example, texts A and
            // B give "• A\n• B".
            return attachments.Select(att => $"• {att.DisplayText}").Join("\n");
        }

        public static string FormatAddress(this IEnumerable<string> stringList)
        {
            // Each part except the last keeps a trailing comma before its line break, so "street"
            // and "city" become "street,\ncity".
            return stringList.Join(",\n");
        }

        #endregion
    }
}

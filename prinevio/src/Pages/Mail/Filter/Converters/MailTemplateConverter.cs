/*
 * Converts a mail template object to its label string through the object-to-string converter
 * interface.
 */
using NormeZo.Commons.Converters.ItemConverters;
using prinevio.Sources.Model.Mail.Data;

namespace prinevio.Sources.Pages.Mail.Filter.Converters {
    public class MailTemplateConverter : IObjectToStringConverter {
        /// <summary>
        /// Null or any value that is not a MailTemplate yields an empty string instead of throwing.
        /// </summary>
        public string Convert(object value) => value is MailTemplate mailTemplate ? mailTemplate.Label : string.Empty;
    }
}

/*
 * Declares a mail composer contract for sending through mailto-style URL schemes, with a
 * replaceable delegate for building the URL.
 */
using NormeZo.CrossDevice.Composers;
using System.Collections.Generic;

namespace NormeZo.Commons.Services.Composers
{
    public delegate string MailtoUrlBuilderDelegate(string scheme, PreparedMail mailInfo);

    public interface IMailtoComposerService : IMailComposerService
    {
        IEnumerable<string> MailtoSchemes { get; set; }
        /// <summary>
        /// Takes one scheme and the prepared mail, and returns the URL string.
        /// </summary>
        MailtoUrlBuilderDelegate CustomMailtoUrlBuilder { get; set; }
        bool CanSendMailWithScheme(string scheme);
    }
}

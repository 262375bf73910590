/*
 * Declares a mail composer contract with two entry points; the parameter-list form is marked
 * obsolete in favour of Compose(PreparedMail).
 */
using System;
using System.Collections.Generic;

namespace NormeZo.CrossDevice.Composers
{
    public interface IMailComposerService
    {
        [Obsolete("use Compose(PreparedMail) instead")]
        void ComposeMail(string emailAdressTo, string subject, string body, bool isHTMLBody, List<String> ccRecipients, List<string> bccRecipients);
        void Compose(PreparedMail preparedMail);
    }
}

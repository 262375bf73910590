// Stand-in phone class for NormeZo.CrossDevice.Droid's Android MailComposerService (Composers/MailComposerService.cs): the
// same class, name and namespace. Where Android opens the mail app chooser, the stand-in phone's mail
// app gets the mail: it is shown as an ExternalApps line (recipients, subject, body, attachments), and
// it keeps the attachments as files in the data folder's mail/, where they can be looked at.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIns;

namespace NormeZo.CrossDevice.Composers
{
    public class MailComposerService : IMailComposerService
    {
        public void Compose(PreparedMail mail)
        {
            var attachments = mail.Attachments.Select(a =>
            {
                var path = DataFolder.File(Path.Combine("mail", Path.GetFileName(a.FileName)));
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                if (a.Stream.CanSeek)
                    a.Stream.Position = 0;
                using (var file = File.Create(path))
                    a.Stream.CopyTo(file);
                return $"{path} ({a.Stream.Length} bytes)";
            }).ToList();
            ExternalApps.Start("mail", $"to={mail.Recipient} cc={string.Join(",", mail.CCRecipient)} bcc={string.Join(",", mail.BCCRecipient)}"
                + $" subject={mail.Subject} attachments=[{string.Join(", ", attachments)}] body={mail.Body}");
        }

        public void ComposeMail(string emailAdressTo, string subject, string body, bool isHTMLBody, List<string> ccRecipients, List<string> bccRecipients)
        {
            var mail = new PreparedMail()
                .WithRecipient(emailAdressTo)
                .WithSubject(subject)
                .WithCCRecipients(ccRecipients)
                .WithBCCRecipients(bccRecipients);

            Compose(isHTMLBody ? mail.WithHtmlBody(body) : mail.WithTextBody(body));
        }
    }
}

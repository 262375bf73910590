using System;
using System.Collections.Generic;
using System.Linq;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Composers;

namespace NormeZo.Commons.Services.Composers
{
    /// <summary>
    /// Composes a mail by opening a mailto link (the first of MailtoSchemes the device can open)
    /// in the mail app, instead of the platform composer. A mail with attachments, which a link
    /// cannot carry, or a device opening none of the schemes, goes to the platform composer.
    /// </summary>
    public class AlternativeMailtoComposerService : IMailtoComposerService
    {
        readonly IMailComposerService _mailComposerService;
        readonly IDeviceService _deviceService;

        public AlternativeMailtoComposerService(IMailComposerService mailComposerService, IDeviceService deviceService)
        {
            _mailComposerService = mailComposerService;
            _deviceService = deviceService;
        }

        public IEnumerable<string> MailtoSchemes { get; set; } = new[] { "mailto" };

        /// <summary>
        /// Builds the link in place of BuildMailtoUrl when set.
        /// </summary>
        public MailtoUrlBuilderDelegate CustomMailtoUrlBuilder { get; set; }

        public bool CanSendMailWithScheme(string scheme) => _deviceService.CanOpenUrl(scheme + ":");

        public void Compose(PreparedMail preparedMail)
        {
            var scheme = preparedMail.Attachments.Count == 0 ? MailtoSchemes.FirstOrDefault(CanSendMailWithScheme) : null;
            if (scheme == null)
            {
                _mailComposerService.Compose(preparedMail);
                return;
            }

            _deviceService.OpenUrl((CustomMailtoUrlBuilder ?? BuildMailtoUrl)(scheme, preparedMail));
        }

        [Obsolete("use Compose(PreparedMail) instead")]
        public void ComposeMail(string emailAdressTo, string subject, string body, bool isHTMLBody, List<string> ccRecipients, List<string> bccRecipients)
        {
            var mail = new PreparedMail()
                .WithRecipient(emailAdressTo)
                .WithSubject(subject)
                .WithCCRecipients(ccRecipients)
                .WithBCCRecipients(bccRecipients);

            Compose(isHTMLBody ? mail.WithHtmlBody(body) : mail.WithTextBody(body));
        }

        /// <summary>
        /// RFC 6068 link, e.g. "mailto:a@b.fr?subject=Hello%20you&amp;body=Line%201%0ALine%202";
        /// cc and bcc are added only when the mail has some.
        /// </summary>
        public static string BuildMailtoUrl(string scheme, PreparedMail mail)
        {
            var fields = new List<string>
            {
                "subject=" + Uri.EscapeDataString(mail.Subject ?? string.Empty),
                "body=" + Uri.EscapeDataString(mail.Body ?? string.Empty),
            };
            if (mail.CCRecipient.Count > 0)
                fields.Add("cc=" + string.Join(",", mail.CCRecipient.Select(EscapeAddress)));
            if (mail.BCCRecipient.Count > 0)
                fields.Add("bcc=" + string.Join(",", mail.BCCRecipient.Select(EscapeAddress)));

            return $"{scheme}:{EscapeAddress(mail.Recipient ?? string.Empty)}?{string.Join("&", fields)}";
        }

        /// <summary>
        /// An address keeps its '@' (RFC 6068); its other reserved characters are escaped.
        /// </summary>
        static string EscapeAddress(string address) => Uri.EscapeDataString(address).Replace("%40", "@");
    }
}

/*
 * Builds a mail description through chained With… calls. Each call changes the same instance and
 * returns it, so calls can be strung together. Subject, body, HTML flag and the single recipient
 * are plain setters, and the last call wins. CC, BCC and attachments live in private lists that
 * are exposed only as fresh copies, so editing a returned list does not change the mail. Anything
 * added to those lists goes through the With… methods.
 */
using System.Collections.Generic;

namespace NormeZo.CrossDevice.Composers
{
    public class PreparedMail
    {
        public string Subject { get; private set; }

        public string Body { get; private set; }

        public bool IsHtml { get; private set; }

        public string Recipient { get; private set; }

        private List<string> _bccRecipients = new List<string>();

        public List<string> BCCRecipient
        {
            get
            {
                var newList = new List<string>();
                newList.AddRange(_bccRecipients);
                return newList;
            }
        }

        private List<string> _ccRecipients = new List<string>();

        public List<string> CCRecipient
        {
            get
            {
                var newList = new List<string>();
                newList.AddRange(_ccRecipients);
                return newList;
            }
        }

        private List<MailAttachment> _attachments = new List<MailAttachment>();

        /// <summary>
        /// A copy as well; use WithAttachment to add a file.
        /// </summary>
        public List<MailAttachment> Attachments
        {
            get
            {
                var newList = new List<MailAttachment>();
                newList.AddRange(_attachments);
                return newList;
            }
        }

        public PreparedMail WithSubject(string subject)
        {
            Subject = subject;

            return this;
        }

        public PreparedMail WithHtmlBody(string htmlText)
        {
            Body = htmlText;
            IsHtml = true;

            return this;
        }

        /// <summary>
        /// Body and IsHtml always change together, so calling WithTextBody after WithHtmlBody sets
        /// IsHtml back to false.
        /// </summary>
        public PreparedMail WithTextBody(string text)
        {
            Body = text;
            IsHtml = false;

            return this;
        }

        public PreparedMail WithRecipient(string recipient)
        {
            Recipient = recipient;

            return this;
        }

        /// <summary>
        /// Replaces rather than appends: WithCCRecipient("a") then WithCCRecipients(["b"]) leaves
        /// only "b". Null or empty input clears the list, and later changes to the caller's list
        /// are not seen because its items are copied.
        /// </summary>
        public PreparedMail WithCCRecipients(List<string> recipients)
        {
            _ccRecipients = new List<string>();
            if (recipients != null && recipients.Count > 0)
            {
                _ccRecipients.AddRange(recipients);
            }

            return this;
        }

        /// <summary>
        /// Appends to the current list with no null or duplicate check.
        /// </summary>
        public PreparedMail WithCCRecipient(string recipient)
        {
            _ccRecipients.Add(recipient);

            return this;
        }

        /// <summary>
        /// Same replace-and-copy behaviour as WithCCRecipients, for the BCC list.
        /// </summary>
        public PreparedMail WithBCCRecipients(List<string> recipients)
        {
            _bccRecipients = new List<string>();
            if (recipients != null && recipients.Count > 0)
            {
                _bccRecipients.AddRange(recipients);
            }

            return this;
        }

        public PreparedMail WithBCCRecipient(string recipient)
        {
            _bccRecipients.Add(recipient);

            return this;
        }

        /// <summary>
        /// Attachments can only be added; nothing here removes or replaces them.
        /// </summary>
        public PreparedMail WithAttachment(MailAttachment attachment)
        {
            _attachments.Add(attachment);

            return this;
        }
    }
}

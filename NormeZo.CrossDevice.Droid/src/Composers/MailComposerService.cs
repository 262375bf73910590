/*
 * Builds a mail intent from a prepared mail and shows it in a chooser limited to installed mail
 * apps. Compose registers the service as a lifecycle listener on the current activity. It writes
 * any attachments to temporary files served through the attachment content provider, then starts
 * the chooser for a result. When that result arrives, OnActivityResult unregisters the listener
 * and deletes the attachments directory, so the temporary files last only until the chooser
 * returns. Without attachments a mailto sendto intent is used; with them, send-multiple is used,
 * and only apps that handle both are offered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using NormeZo.CrossDevice.Core;
using NormeZo.CrossDevice.Extensions;
using normezo.crossdevice.providers;
using NormeZo.Utils.Droid;

namespace NormeZo.CrossDevice.Composers
{
    /// <summary>
    /// Email service opening the installed mail apps through a chooser.
    /// </summary>
    public class MailComposerService : IMailComposerService, IActivityLifecycleListener
    {
        /// <summary>
        /// Request code that ties the chooser result back to this service in OnActivityResult.
        /// </summary>
        private const int ACTIVITY_MAIL_RESULT = 777;

        private ActivityLifecycleAdapterFragment _lifecycleAdapter;

        /// <summary>
        /// Initializes a new instance of the <see cref="MailComposerService"/> class.
        /// </summary>
        public MailComposerService()
        {
        }

        /// <inheritdoc />
        public void Compose(PreparedMail mail)
        {
            var recipient = mail.Recipient ?? string.Empty;
            var subject = mail.Subject ?? string.Empty;
            var body = mail.Body ?? string.Empty;

            _lifecycleAdapter = PlatformUtils.Activity?.LifecycleAdapter();
            _lifecycleAdapter?.AddListener(this);

            var action = mail.HasAttachments ? Intent.ActionSendMultiple : Intent.ActionSendto;
            var intent = new Intent(action, Android.Net.Uri.Parse("mailto:"));

            var recipients = new[] { recipient };
            intent.PutExtra(Intent.ExtraEmail, recipients);
            intent.PutExtra(Intent.ExtraSubject, subject);

            if (mail.IsHtml)
            {
#pragma warning disable CA1416 // Validate platform compatibility
                // From API level N the legacy mode flag is passed, and older levels use the
                // single-argument overload; either way the HTML is flattened to plain text for the
                // text extra.
                body = Build.VERSION.SdkInt >= BuildVersionCodes.N
                    ? Html.FromHtml(body, FromHtmlOptions.ModeLegacy).ToString()
                    : Html.FromHtml(body).ToString();
#pragma warning restore CA1416 // Validate platform compatibility
            }

            intent.PutExtra(Intent.ExtraText, body);

            if (mail.HasCC)
            {
                intent.PutExtra(Intent.ExtraCc, mail.CCRecipients.ToArray());
            }

            if (mail.HasBCC)
            {
                intent.PutExtra(Intent.ExtraBcc, mail.BCCRecipients.ToArray());
            }

            if (mail.HasAttachments)
            {
                var uris = new List<IParcelable>();
                var tmpDir = AttachmentContentProvider.AttachmentsDir;

                foreach (var attachment in mail.Attachments)
                {
                    // Each attachment gets a uniquely named file in the provider's directory,
                    // keeping the original base name as prefix and the extension as suffix; Java
                    // requires a prefix of at least three characters.
                    var tmpFile = Java.IO.File.CreateTempFile(
                        Path.GetFileNameWithoutExtension(attachment.FileName),
                        Path.GetExtension(attachment.FileName),
                        tmpDir);

                    using (var stream = new MemoryStream())
                    {
                        // Copies from the stream's current position and buffers the whole
                        // attachment in memory before writing it.
                        attachment.Stream.CopyTo(stream);

                        System.IO.File.WriteAllBytes(tmpFile.AbsolutePath, stream.ToArray());
                    }

                    tmpFile.SetReadable(true);

                    // The URI names the file by its generated name under the provider authority,
                    // which is how the receiving app opens it.
                    var uri = Android.Net.Uri.Parse(
                            $"content://{AttachmentContentProvider.Authority}/{tmpFile.Name}");

                    uris.Add(uri);
                }

                intent.SetType("message/rfc822");
                intent.PutParcelableArrayListExtra(Intent.ExtraStream, uris);
            }

            intent.AddFlags(ActivityFlags.NewTask);

            var chooserIntent = GenerateCustomChooserIntent(intent, mail.HasAttachments);
            PlatformUtils.Activity?.StartActivityForResult(chooserIntent, ACTIVITY_MAIL_RESULT);
        }

        private Intent GenerateCustomChooserIntent(Intent prototype, bool hasAttachment)
        {
            var targetedShareIntents = new List<Intent>();

            var activityList = GetSendActionActivities(hasAttachment);

            if (activityList.Count > 0)
            {
                foreach (var resInfo in activityList)
                {
                    if (resInfo.ActivityInfo != null)
                    {
                        var targetedShareIntent = (Intent)prototype.Clone();

                        targetedShareIntent.SetPackage(resInfo.ActivityInfo.PackageName);
                        targetedShareIntent.SetClassName(resInfo.ActivityInfo.PackageName, resInfo.ActivityInfo.Name);
                        targetedShareIntents.Add(targetedShareIntent);
                    }
                }

                // The last targeted intent becomes the chooser's main target and the rest become
                // initial intents, so for activities A, B, C the target is C and A, B are the
                // extras.
                var chooserIntent = Intent.CreateChooser(targetedShareIntents.Last(), null);

                targetedShareIntents.RemoveAt(targetedShareIntents.Count - 1);

                chooserIntent.PutExtra(Intent.ExtraInitialIntents, targetedShareIntents.ToArray());

                return chooserIntent;
            }
            else
            {
                // When no mail activity is found, the chooser falls back to the unfiltered
                // prototype.
                return Intent.CreateChooser(prototype, null);
            }
        }

        private IList<ResolveInfo> QuerySafelyIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            // A null result from the package manager becomes an empty list, so callers can count
            // and enumerate it.
            var activities = PlatformUtils.Context.PackageManager.QueryIntentActivities(intent, flags);

            if (activities == null)
            {
                activities = new List<ResolveInfo>();
            }

            return activities;
        }

        private IList<ResolveInfo> GetSendActionActivities(bool hasAttachment)
        {
            var emailIntent = new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("mailto:"));
            var sendMultipleIntent = new Intent(Intent.ActionSendMultiple);

            sendMultipleIntent.SetType("message/rfc822");

            var emailSendToActivities = QuerySafelyIntentActivities(emailIntent, 0);

            // no need for filtering, no attachment
            if (!hasAttachment)
            {
                return emailSendToActivities;
            }

            // filtering needed
            var emailSendMultipleActivities = QuerySafelyIntentActivities(sendMultipleIntent, 0);
            var commonApp = new List<ResolveInfo>();

            // Keeps send-multiple activities whose task affinity matches that of a sendto
            // activity; an activity is added once for each matching sendto entry.
            foreach (var resInfo in emailSendMultipleActivities)
            {
                foreach (var resInfoSendTo in emailSendToActivities)
                {
                    if (resInfoSendTo.ActivityInfo.TaskAffinity == resInfo.ActivityInfo.TaskAffinity)
                    {
                        commonApp.Add(resInfo);
                    }
                }
            }

            return commonApp;
        }

        /// <inheritdoc />
        public bool CanSendMail() => true;

        /// <inheritdoc />
        public void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Other request codes are ignored, so results for other activities don't trigger the
            // cleanup.
            if (requestCode == ACTIVITY_MAIL_RESULT)
            {
                _lifecycleAdapter?.RemoveListener(this);
                AttachmentContentProvider.AttachmentsDir.DeleteRecursive();
            }
        }

        public void OnStop()
        {
        }

        public void OnStart()
        {
        }

        public void OnPause()
        {
        }

        public void OnResume()
        {
        }
    }
}

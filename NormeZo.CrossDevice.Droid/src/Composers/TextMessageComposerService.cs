/*
 * Opens the platform SMS composer addressed to every given recipient, with the body prefilled,
 * through a sendto intent on the current activity.
 */
using System.Collections.Generic;
using Android.Content;
using NormeZo.Utils.Droid;

namespace NormeZo.CrossDevice.Composers
{
    public class TextMessageComposerService : ITextMessageComposerService
    {
        const string RecipentsListSeparator = ";";

        public void ComposeTextMessage(List<string> recipients, string body)
        {
            var multipleRecipents = "";

            // Each recipient is followed by a semicolon, so ["a", "b"] gives "smsto:a;b;" and an
            // empty list gives "smsto:".
            foreach (string recipent in recipients)
            {
                multipleRecipents += recipent;
                multipleRecipents += RecipentsListSeparator;
            }

            var uri = Android.Net.Uri.Parse("smsto:" + multipleRecipents);
            var intent = new Intent(Intent.ActionSendto, uri);
            intent.PutExtra("sms_body", body);
            // Nothing is started when there is no current activity.
            PlatformUtils.Activity?.StartActivity(intent);
        }
    }
}

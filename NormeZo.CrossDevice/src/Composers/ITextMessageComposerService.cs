/*
 * Declares one method that takes a list of recipients and a message body.
 */
using System.Collections.Generic;

namespace NormeZo.CrossDevice.Composers
{
    public interface ITextMessageComposerService
    {
        void ComposeTextMessage(List<string> recipients, string body);
    }
}

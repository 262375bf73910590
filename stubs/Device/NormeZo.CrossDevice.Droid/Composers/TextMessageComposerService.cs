// Stand-in phone class for NormeZo.CrossDevice.Droid's Android TextMessageComposerService
// (Composers/TextMessageComposerService.cs): the same class, name and namespace. The "smsto:" intent
// goes to the stand-in phone's messages app, shown as an ExternalApps line.
using System.Collections.Generic;
using StandIns;

namespace NormeZo.CrossDevice.Composers
{
    public class TextMessageComposerService : ITextMessageComposerService
    {
        public void ComposeTextMessage(List<string> recipients, string body)
        {
            ExternalApps.Start("messages", $"to={string.Join(";", recipients)} body={body}");
        }
    }
}

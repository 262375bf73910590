/*
 * Declares a single call that reports, under a given event name, that a mail composer was opened.
 */
namespace prinevio.Sources.Analytics.ComposerMail
{
    public interface IComposerMailTracker
    {
        void ComposerMailOpened(string eventName);
    }
}

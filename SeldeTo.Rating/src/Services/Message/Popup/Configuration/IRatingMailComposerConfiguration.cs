/*
 * Read-only settings for the feedback mail; the body format is a string.Format template filled
 * with five device and app values.
 */
namespace SeldeTo.Rating.Services.Message.Popup.Configuration
{
    public interface IRatingMailComposerConfiguration
    {
        string GiveOpinionMailComposerContact { get; }
        string GiveOpinionMailComposerSubject { get; }
        string GiveOpinionMailComposerBodyFormat { get; }
        string GiveOpinionMailComposerBodyAppName { get; }
    }
}

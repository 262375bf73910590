/*
 * Settable holder of the feedback mail's recipient, subject, body template and app name, read
 * elsewhere through a getter-only interface.
 */
namespace SeldeTo.Rating.Services.Message.Popup.Configuration
{
    public class DefaultRatingMailComposerConfiguration : IRatingMailComposerConfiguration
    {
        public string GiveOpinionMailComposerContact { get; set; }
        public string GiveOpinionMailComposerSubject { get; set; }
        public string GiveOpinionMailComposerBodyFormat { get; set; }
        public string GiveOpinionMailComposerBodyAppName { get; set; }

    }
}

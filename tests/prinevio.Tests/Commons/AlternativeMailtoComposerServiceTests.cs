using System.Linq;
using NormeZo.Commons.Services.Composers;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Composers;
using prinevio.Tests.Support;
using StandIns;
using Xunit;

namespace prinevio.Tests.Commons
{
    /// <summary>
    /// The app composes its mails (report an issue) through the mailto composer, on the stand-in
    /// phone's mail app.
    /// </summary>
    public class AlternativeMailtoComposerServiceTests
    {
        readonly AlternativeMailtoComposerService _composer;

        public AlternativeMailtoComposerServiceTests()
        {
            FormsPlatform.Init();
            _composer = new AlternativeMailtoComposerService(new MailComposerService(), new DeviceService());
        }

        [Fact]
        public void AMailOpensAsAMailtoLink()
        {
            _composer.Compose(new PreparedMail().WithRecipient("support@example.org").WithSubject("App 1.0").WithTextBody("Hello\nthere"));

            // The recorded entry is the "mailto: " prefix followed by the link. The subject's
            // space becomes %20 and the body's newline becomes %0A.
            Assert.Equal("mailto: mailto:support@example.org?subject=App%201.0&body=Hello%0Athere", ExternalApps.All.Last());
        }

        [Fact]
        public void AMailWithAttachmentsGoesToThePlatformComposer()
        {
            // With an attachment the mail goes to the platform composer instead of a link. The
            // recorded entry lists the attachment with its size: "log" is 3 bytes.
            _composer.Compose(new PreparedMail().WithRecipient("support@example.org").WithSubject("Logs").WithTextBody("b")
                .WithAttachment(new MailAttachment("log", "logs.txt", "text/plain")));

            Assert.StartsWith("mail: to=support@example.org", ExternalApps.All.Last());
            Assert.Contains("logs.txt (3 bytes)", ExternalApps.All.Last());
        }
    }
}

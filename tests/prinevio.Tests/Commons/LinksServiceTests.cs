/*
 * Registers one action for a scheme and host, then sends two link requests, and checks which one
 * runs it.
 */
using System;
using System.Threading.Tasks;
using NormeZo.CrossDevice.Links;
using Xunit;

namespace prinevio.Tests.Commons
{
    /// <summary>
    /// The app's deep link "openurl", registered as LinksConfigurationService does.
    /// </summary>
    public class LinksServiceTests
    {
        [Fact]
        public async Task ALinkRunsTheActionOfItsSchemeAndHostWithTheWholeUri()
        {
            var links = new LinksService();
            Uri received = null;
            links.RegisterLink(new Uri("com.example.jobseekerapp://openurl"), uri => { received = uri; return Task.CompletedTask; });

            // Same scheme with another host: the action must not run.
            await links.NotifyLinkRequest(new Uri("com.example.jobseekerapp://other?url=x"));
            Assert.Null(received);

            var link = new Uri("com.example.jobseekerapp://openurl?url=https%3A%2F%2Fexample.org&openinapp=true");
            await links.NotifyLinkRequest(link);
            // The action gets the whole uri, query included, as it was sent.
            Assert.Equal(link, received);
        }
    }
}

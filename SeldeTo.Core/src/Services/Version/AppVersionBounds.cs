/*
 * Immutable holder for the latest version, the minimum version and the store link, all kept as the
 * strings given.
 */
namespace SeldeTo.Core.Services.Version
{
    public sealed class AppVersionBounds
    {
        public AppVersionBounds(string last, string min, string link)
        {
            this.LastVersion = last;
            this.MinVersion = min;
            this.AppLink = link;
        }

        public string LastVersion { get; }

        public string MinVersion { get; }

        public string AppLink { get; }
    }
}

using System.Linq;
using NormeZo.Utils.Versions;

namespace NormeZo.Commons.Core
{
    /// <summary>
    /// An application or OS version such as "2.10.1", compared chunk by chunk (see Version); it
    /// also compares with a version string.
    /// </summary>
    public class VersionNumber : Version
    {
        VersionNumber(string[] parts) : base(parts)
        {
        }

        public static new VersionNumber Parse(object obj)
            => new VersionNumber(Version.Parse(obj).Chunks.Select(chunk => chunk.ToString()).ToArray());
    }
}

using System.Net.Http;

namespace NormeZo.Net.Contents
{
    /// <summary>
    /// Interface to use as http service content
    /// </summary>
    public interface IHttpServiceContent
    {
        /// <summary>
        /// The HTTP content
        /// </summary>
        HttpContent Content { get; }
    }
}

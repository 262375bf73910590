using System;
using System.Threading.Tasks;

namespace NormeZo.CrossDevice.Links
{
    /// <summary>
    /// Deep links of the app: a link is registered by its scheme and host, and a link the
    /// platform receives runs the action registered for them.
    /// </summary>
    public interface ILinksService
    {
        void RegisterLink(Uri link, Func<Uri, Task> action);

        /// <summary>
        /// Called by the platform with the full received uri (query included).
        /// </summary>
        Task NotifyLinkRequest(Uri uri);
    }
}

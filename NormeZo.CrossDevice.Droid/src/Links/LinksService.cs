using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NormeZo.CrossDevice.Links
{
    /// <summary>
    /// Keeps one action per scheme and host; registering the same scheme and host again replaces
    /// the action.
    /// </summary>
    public class LinksService : ILinksService
    {
        readonly Dictionary<string, Func<Uri, Task>> _actions = new Dictionary<string, Func<Uri, Task>>(StringComparer.OrdinalIgnoreCase);

        public void RegisterLink(Uri link, Func<Uri, Task> action)
        {
            lock (_actions)
                _actions[Key(link)] = action;
        }

        /// <summary>
        /// A uri whose scheme and host were never registered does nothing.
        /// </summary>
        public Task NotifyLinkRequest(Uri uri)
        {
            Func<Uri, Task> action;
            lock (_actions)
                _actions.TryGetValue(Key(uri), out action);

            return action?.Invoke(uri) ?? Task.CompletedTask;
        }

        static string Key(Uri uri) => uri.GetLeftPart(UriPartial.Authority);
    }
}

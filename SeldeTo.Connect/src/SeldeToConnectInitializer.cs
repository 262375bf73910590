using SeldeTo.Connect.Components;

namespace SeldeTo.Connect
{
    /// <summary>
    /// Called by the platform at start, before the container is built.
    /// </summary>
    public class SeldeToConnectInitializer
    {
        public void Init()
        {
            // Referencing the type is enough to make the assembly load, so the web view used by
            // the connection page can be found before its first use.
            var type = typeof(ConnectionWebView);
        }
    }
}

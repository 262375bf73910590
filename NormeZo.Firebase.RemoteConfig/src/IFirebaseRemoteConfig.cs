using System.Threading.Tasks;

namespace NormeZo.Firebase.RemoteConfig
{
    /// <summary>
    /// Firebase Remote Config: fetched values stay apart until activated; the getters read the
    /// activated values.
    /// </summary>
    public interface IFirebaseRemoteConfig
    {
        /// <summary>
        /// Fetches the values unless the last fetch is younger than cacheExpirationInSeconds
        /// (0 always fetches).
        /// </summary>
        Task FetchAsync(long cacheExpirationInSeconds);

        /// <summary>
        /// Makes the last fetched values the active ones; false when nothing new was fetched.
        /// </summary>
        bool ActivateFetched();

        /// <summary>
        /// The active value, or an empty string when the key has none.
        /// </summary>
        string GetString(string key);

        /// <summary>
        /// The active value as a number, or 0.
        /// </summary>
        long GetLong(string key);

        /// <summary>
        /// The active value as a boolean, or false.
        /// </summary>
        bool GetBool(string key);
    }
}

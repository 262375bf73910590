/*
 * Storage that keeps nothing: saving discards the session and loading always returns null, so a
 * restore leaves no current session.
 */
namespace NormeZo.Net.OAuth2.Services {
    public class NullSessionStorageService : ISessionStorageService {
        public IOAuth2Session LoadSession() {
            return null;
        }

        public void SaveSession(IOAuth2Session session) {
            
        }
    }
}

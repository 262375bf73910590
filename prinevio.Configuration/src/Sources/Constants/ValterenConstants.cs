namespace prinevio.Configuration.Sources.Constants
{
    /// <summary>
    /// The OAuth2 sign-in server of this machine's environment: the stand-in of stubs/Backend.
    /// </summary>
    public static class ValterenConstants
    {
        public const string VALTEREN_REALM = "/individu";
        public const string VALTEREN_SCOPE = "openid profile email individu";
        /// <summary>
        /// The sign-in web view stops at this address and hands its code to the app.
        /// </summary>
        public const string VALTEREN_REDIRECT_URI = "com.example.jobseekerapp://oauth2callback";
        /// <summary>
        /// A host name: the issuer of an id token is checked against it.
        /// </summary>
        public const string VALTEREN_AUTH_SERVER_URL = "localhost";

        public const string URL_VALTEREN_AUTHORIZE = ServicesUrlConstants.API + "/connexion/oauth2/authorize";
        public const string URL_VALTEREN_ACCESS_TOKEN = ServicesUrlConstants.API + "/connexion/oauth2/access_token";
        public const string URL_VALTEREN_END_SESSION = ServicesUrlConstants.API + "/connexion/oauth2/connect/endSession";
    }
}

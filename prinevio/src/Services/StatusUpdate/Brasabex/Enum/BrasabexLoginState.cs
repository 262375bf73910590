namespace prinevio.Sources.Services.StatusUpdate.Brasabex.Enum
{
    /// <summary>
    /// Status Brasabex login service validation state
    /// </summary>
    public enum BrasabexLoginState
    {
        // ReSharper disable InconsistentNaming
        LOGIN_OK = 0,
        /// <summary>
        /// Shares codes 10 and 11 with the DSM error enums.
        /// </summary>
        TECHNICAL_ERROR = 1,
        LOGIN_ERROR = 2,
        LOGIN_MIGRATED_ACCOUNT = 10,
        // Compteur d'erreur d'authentification au DSM. À partir du 5ème essai d'authentification,
        // le DSM refuse l'authentification. Il faudra attendre 24h
        LOGIN_TOO_MANY_ATTEMPT = 11
        // ReSharper restore InconsistentNaming
    }
}

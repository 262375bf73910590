namespace prinevio.Sources.Services.StatusUpdate.Commons.Enum
{
    /// <summary>
    /// Status update validation / check state
    /// </summary>
    public enum StatusUpdateSaveStateDto
    {
        // ReSharper disable InconsistentNaming
        OK = 0,
        /// <summary>
        /// Numbers match the server codes; 7 and 8 belong to the info response, so they are
        /// skipped.
        /// </summary>
        ERR_INTERNAL = 1,
        ERR_AUTH = 2,
        ERR_SERVICE_CLOSED = 3,
        ERR_UPDATE_ALREADY_DONE = 4,
        ERR_DATA_INCOHERENCE = 5,
        ERR_DATA_VALIDATION = 6,
        /// <summary>
        /// Code 9 has no counterpart in StatusUpdateInfoDsmState.
        /// </summary>
        ERR_STATUS_UPDATE_IMPOSSIBLE = 9,
        // Informations sur l'impossibilité de procéder à l'actualisation de la situation de l'utilisateur.
        ERR_MIGRATED_ACCOUNT = 10,
        // Compteur d'erreur d'authentification au DSM. À partir du 5ème essai d'authentification, le DSM refuse
        // l'authentification. Il faudra attendre 24h
        ERR_TOO_MANY_ATTEMPT = 11
        // ReSharper restore InconsistentNaming
    }
}

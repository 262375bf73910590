namespace prinevio.Sources.Pages.StatusUpdate.Consultation
{
    /// <summary>
    /// Service codes carried by StatusUpdateGetInfoDsmException.WsErrorCode that get their own
    /// message, in the server's code space (see StatusUpdateSaveStateDto).
    /// </summary>
    public static class WsErrorCode
    {
        public const int ALREADY_DONE = 4;
        public const int MIGRATED_ACCOUNT = 10;
        public const int TOO_MANY_ATTEMPT = 11;
    }
}

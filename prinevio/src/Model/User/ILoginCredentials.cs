namespace prinevio.Sources.Model.User
{
    /// <summary>
    /// Credentials used to login, PostCode can be null if we're not using it to log in (because credentials are for refresh).
    /// </summary>
    public interface ILoginCredentials
    {
        /// <summary>
        /// Identifier used to log in.
        /// </summary>
        string UserId { get; }

        string Password { get; }

        /// <summary>
        /// Null when the credentials are only used to refresh a session.
        /// </summary>
        string PostCode { get; }
    }
}

using NodaTime;
using NormeZo.VersionManager.Model;

namespace SeldeTo.Connect.OAuth2.Storage.Dtos.V0
{
    /// <inheritdoc />
    public class OAuth2SessionDtoV0 : IVersionedModel
    {
        /// <inheritdoc />
        public int Version => 0;

        ///<summary>
        /// Valeur de l'access token.
        ///</summary>
        public string AccessTokenValue { get; set; }

        /// <summary>
        /// Type de l'access token.
        /// </summary>
        public string AccesTokenType { get; set; }

        /// <summary>
        /// Scopes associés à l'access token.
        /// </summary>
        public string Scope { get; set; }

        /// <summary>
        /// Date d'expiration de l'access token.
        /// </summary>
        public Instant ExpiresAt { get; set; }

        /// <summary>
        /// Id token associé à la session.
        /// </summary>
        public string IdToken { get; set; }

        /// <summary>
        /// Refresh token associé à la session.
        /// </summary>
        public string RefreshToken { get; set; }
    }
}

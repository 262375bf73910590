using System.Collections.Generic;
using System.Threading.Tasks;

namespace NormeZo.Net.OAuth.Services.Parameters
{
    /// <summary>
    /// Lets callers add extra query or form parameters to the authorize, token and end-session
    /// requests. They are produced asynchronously, so values can be looked up at the time of the
    /// call.
    /// </summary>
    public interface IOAuth2AdditionalParameters
    {
        /// <summary>
        /// This method is called to provide additional parameters when generating the URL to be used
        /// to authorize the user.
        /// </summary>
        /// <returns>A list of any additional parameters to be used</returns>
        Task<Dictionary<string, string>> GenerateAuthorizeUriAdditionalParameters();

        /// <summary>
        /// This method is called to provide additional parameters when making a request for an access
        /// token.
        /// </summary>
        /// <returns>A list of any additional parameters to be used</returns>
        Task<Dictionary<string, string>> GenerateAccessTokenAdditionalParameters();

        /// <summary>
        /// This method is called to provide additional parameters when making a request to end
        /// the current session.
        /// </summary>
        /// <returns>A list of any additional parameters to be used</returns>
        Task<Dictionary<string, string>> GenerateEndSessionAdditionalParameters();
    }
}

/*
 * Supplies the extra parameters added to the OAuth2 authorize, access-token and end-session
 * requests. All three return the same one-entry dictionary, mapping device_id to the identifier
 * that the UUID service gives for the key "valteren_device_id". A new dictionary is built on each
 * call, and Task.FromResult returns it already completed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NormeZo.Net.OAuth.Services.Parameters;
using SeldeTo.Core.Services.Identifiers;

namespace prinevio.Sources.Services.LoginValteren
{
    public class OAuth2AdditionalParameters : IOAuth2AdditionalParameters
    {
        readonly IUUIDService _uUIDService;

        public OAuth2AdditionalParameters(IUUIDService uUIDService)
        {
            _uUIDService = uUIDService;
        }

        public Task<Dictionary<string, string>> GenerateAccessTokenAdditionalParameters()
        {
            return Task.FromResult(GenerateDefaultAdditionnalParameters());
        }

        public Task<Dictionary<string, string>> GenerateAuthorizeUriAdditionalParameters()
        {
            Dictionary<string, string> parameters = GenerateDefaultAdditionnalParameters();
            return Task.FromResult(parameters);
        }

        public Task<Dictionary<string, string>> GenerateEndSessionAdditionalParameters()
        {
            return Task.FromResult(GenerateDefaultAdditionnalParameters());
        }

        private Dictionary<string, string> GenerateDefaultAdditionnalParameters()
        {
            return new Dictionary<string, string>()
            {
                { "device_id", GetUUID() },
            };
        }

        /// <summary>
        /// Every parameter set gets its device_id here, and the method is virtual, so a subclass
        /// can supply another identifier for all three requests at once.
        /// </summary>
        public virtual string GetUUID()
        {
            return _uUIDService.GetUUID("valteren_device_id");
        }
    }
}

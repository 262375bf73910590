/*
 * Supplies one fixed set of extra OAuth2 parameters for the authorize, access-token and
 * end-session steps. Each method returns the same dictionary instance in an already completed
 * task, so a change to it shows up in all three.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NormeZo.Net.OAuth.Services.Parameters
{
	public class DefaultOAuth2AdditionalParameters : IOAuth2AdditionalParameters
	{
		private readonly Dictionary<string, string> _additionnalParameters;

		public DefaultOAuth2AdditionalParameters(Dictionary<string, string> additionnalParameters)
		{
			_additionnalParameters = additionnalParameters;
		}

		public Task<Dictionary<string, string>> GenerateAuthorizeUriAdditionalParameters() =>
			Task.FromResult(_additionnalParameters);

		public Task<Dictionary<string, string>> GenerateAccessTokenAdditionalParameters() =>
			Task.FromResult(_additionnalParameters);

		public Task<Dictionary<string, string>> GenerateEndSessionAdditionalParameters() =>
			Task.FromResult(_additionnalParameters);
	}
}

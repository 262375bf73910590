using System;
using NormeZo.Net;
using System.Threading.Tasks;
using Nito.AsyncEx;
using prinevio.Sources.Services.Allocation.Dto;
using prinevio.Sources.Services.Platform;
using System.Collections.Generic;
using Serilog;
using SeldeTo.Core.Model;

namespace prinevio.Sources.Services.Allocation.Impl
{
	/// <summary>
	/// Fetches the user's allocation by posting the login credentials; failures are logged and
	/// turned into an error result.
	/// </summary>
	public class AllocationService : IAllocationService
	{
        private readonly IHttpService                _httpService;
        private readonly IIxsaVexPlatformConfiguration _platformConfigurationService;
        private static ILogger Logger = Log.ForContext<AllocationService>();

		public AllocationService(IHttpService httpService, IIxsaVexPlatformConfiguration platformConfigurationService)
		{
            _httpService = httpService;
            _platformConfigurationService = platformConfigurationService;
		}

        /// <summary>
        /// Retrieves the allocation of the user
        /// </summary>
        /// <param name="credentials">
        /// Credentials which the user entered during the login process
        /// </param>
		/// <returns>
		/// The allocation, or null when no credentials are given.
		/// </returns>
		public async Task<AllocationDto> GetAllocation (ILoginCredentials credentials)
		{			
			//step-01 : Check the credentials of the user (log-in)
			if (credentials == null)
			{
				return null;
			}

			// The form field names must match what the allocation endpoint expects; renaming a key
			// breaks the login silently.
			var parameters = new Dictionary<string,string>();
			parameters.Add("identifiant", credentials.UserId);
			parameters.Add("pwd", credentials.Password);
			parameters.Add("codePostal", credentials.PostCode);

			var allocationResponse = 
				await _httpService.Post<AllocationDto>(_platformConfigurationService.AllocationUrl, parameters);

			if (allocationResponse.IsSuccess)
			{
				return allocationResponse.Data;
			}
			else
			{
				Logger.Error("AllocationService->GetAllocation : ERROR code={0}", 
				             allocationResponse.StatusCode);

				// Callers get a non-null placeholder with Status 1 instead of an exception, so
				// they must check Status rather than null.
				return BadAllocationDto();
			}
        }

        /// <summary>
        /// Builds the fallback result for a failed request; only Status is set, every other field
        /// keeps its default.
        /// </summary>
        private AllocationDto BadAllocationDto()
        {
            return new AllocationDto {
                Status = 1
            };
        }
	}
}

/*
 * Wraps another personal space service and resolves GetFullInformation through CachedService's
 * ResolveAsyncCache, keyed by the method name plus the credentials formatted as text, with the
 * wrapped call as the factory.
 */
using System.Threading.Tasks;
using SeldeTo.Core.Model;
using Serilog;
using NormeZo.Cache;
using NodaTime;
using prinevio.Sources.Services.PersonalSpace.Dto;

namespace prinevio.Sources.Services.PersonalSpace
{
    public class CachedPersonalSpaceService : CachedService, IPersonalSpaceService
    {
        private IPersonalSpaceService _baseService;

        public CachedPersonalSpaceService (IPersonalSpaceService baseService)
        {
            _baseService = baseService;
        }

        public Task<PersonalSpaceInfoDto> GetFullInformation (ILoginCredentials credentials)
        {
            var key = string.Format ("GetFullInformation_{0}", credentials);
            return ResolveAsyncCache (key, () => _baseService.GetFullInformation (credentials));
        }
    }
}

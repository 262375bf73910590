/*
 * Fetches a parameters DTO by POSTing an empty body to Url and serves it through a timed cache, so
 * both GetAllParams overloads return the same cached value until
 * CoreConstants.PARAMS_DTO_CACHE_TTL runs out. The cache calls DataProvider itself when it needs
 * data, so Url must be set before the first read.
 */
using System.Threading.Tasks;
using SeldeTo.Core.Constants;
using SeldeTo.Core.Services.Obvenex.Dto;
using NormeZo.Cache.Timed;
using NormeZo.Net;

namespace SeldeTo.Core.Services.Obvenex
{
    using System;

    public class SimpleObvenexParamsService<TDto> : IObvenexParamsService<TDto>, IObvenexParamsService where TDto : IObvenexParamsDto
    {
        private readonly AutoTimedCache<TDto> _dataCache;
        private readonly IHttpService _httpService;

        public SimpleObvenexParamsService(IHttpService httpService)
        {
            this._httpService = httpService;
            this._dataCache = new AutoTimedCache<TDto>(CoreConstants.PARAMS_DTO_CACHE_TTL, NodaTime.SystemClock.Instance, DataProvider);
        }

        public string Url { get; set; }

        /// <summary>
        /// Explicit interface form for callers that only know the base DTO type; it reads the same
        /// cache as the typed overload.
        /// </summary>
        async Task<IObvenexParamsDto> IObvenexParamsService.GetAllParams()
        {
            return await this._dataCache.GetValueAsync();
        }

        public async Task<TDto> GetAllParams()
        {
            return await this._dataCache.GetValueAsync();
        }

        private async Task<TDto> DataProvider(AutoTimedCache<TDto> sender)
        {
            // Url is checked when a fetch happens, not in the constructor, so it can be assigned
            // after construction as long as that happens before the first cache read.
            if (this.Url == null)
            {
                throw new InvalidOperationException("you must initialize the url before get data");
            }
            var result = await this._httpService.Post<TDto>(this.Url, string.Empty);
            return result.Data;
        }
    }
}

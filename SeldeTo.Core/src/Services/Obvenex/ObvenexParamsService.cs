/*
 * Loads a parameter DTO of type TDto with an empty-body HTTP POST and serves it from an
 * AutoTimedCache whose refill function is DataProvider. The cache lifetime comes from
 * CoreConstants.PARAMS_DTO_CACHE_TTL. Init must be called before the first read, with either a URL
 * provider or the obsolete plain URL, or the refill throws. Each refill first tries a silent
 * background request. If that throws, it falls back to a modal foreground request that reports
 * HTTP errors through the error delegate.
 */
using System;
using System.Threading.Tasks;
using NodaTime;
using SeldeTo.Core.ActionsManager;
using SeldeTo.Core.Constants;
using SeldeTo.Core.Services.Http;
using SeldeTo.Core.Services.Obvenex.Dto;
using Serilog;
using NormeZo.Cache.Timed;
using NormeZo.Net;

namespace SeldeTo.Core.Services.Obvenex
{
    public class ObvenexParamsService<TDto> : IObvenexParamsService<TDto>, IObvenexParamsService
        where TDto : IObvenexParamsDto
    {
        #region Attributes

        /// <summary>
        /// The default error delegate waits this many milliseconds after showing the popup.
        /// </summary>
        private const int MILLISECONDS_DELAY = 1000;

        private readonly IModalActionsManager _modalActionsManager;

        private readonly AutoTimedCache<TDto> _dataCache;

        private readonly IHttpService _httpService;

        private readonly IHttpErrorPopupManager _errorPopupManager;

        private readonly ILogger Logger = Serilog.Log.ForContext<ObvenexParamsService<TDto>>();

        private OnHttpError _onHttpErrorDelegate;

        private IObvenexParamsUrlProvider _obvenexParamsUrlProvider;

        private string _url;

        #endregion

        #region Constructor

        public ObvenexParamsService(
            IHttpService httpService,
            IModalActionsManager modalActionsManager,
            IHttpErrorPopupManager errorPopupManager)
        {
            _httpService = httpService;
            _modalActionsManager = modalActionsManager;
            _errorPopupManager = errorPopupManager;

            // This default is replaced only when Init receives a non-null delegate. It shows the
            // error popup, pauses for MILLISECONDS_DELAY, then returns true to the HTTP service.
            _onHttpErrorDelegate = async (ex, tryCount) =>
            {

                await _errorPopupManager.ShowErrorPopup(ex, false);

                await Task.Delay(MILLISECONDS_DELAY);

                return true;

            };

            // SystemClock.Instance measures the TTL on real time. DataProvider runs whenever the
            // cache needs a fresh value.
            _dataCache = new AutoTimedCache<TDto>(
                 CoreConstants.PARAMS_DTO_CACHE_TTL,
                 SystemClock.Instance,
                 DataProvider
            );
        }

        #endregion

        #region Methods

        #region Init

        public void Init(
            IObvenexParamsUrlProvider obvenexParamsUrlProvider,
            OnHttpError onHttpErrorDelegate = null)
        {
            _obvenexParamsUrlProvider = obvenexParamsUrlProvider;

            // Passing null keeps the current delegate, so a later Init call without a delegate
            // does not undo an earlier custom one.
            if (onHttpErrorDelegate != null)
            {
                _onHttpErrorDelegate = onHttpErrorDelegate;
            }
        }

        [Obsolete("Use Init method with IObvenexParamsUrlProvider parameter instead.")]
        public void Init(string url, OnHttpError onHttpErrorDelegate = null)
        {
            _url = url;

            if (onHttpErrorDelegate != null)
            {
                _onHttpErrorDelegate = onHttpErrorDelegate;
            }
        }

        #endregion

        #region GetAllParams

        /// <summary>
        /// The non-generic interface shares the same cache, so callers typed only as
        /// IObvenexParamsService, such as the version bounds provider, reuse the cached DTO.
        /// </summary>
        async Task<IObvenexParamsDto> IObvenexParamsService.GetAllParams()
        {
            return await _dataCache.GetValueAsync();
        }

        public async Task<TDto> GetAllParams()
        {
            return await _dataCache.GetValueAsync();
        }

        #endregion

        #region DataProvider

        private async Task<TDto> DataProvider(AutoTimedCache<TDto> sender)
        {
            // The refill passes this check if either _url is set or the provider yields a non-null
            // URL.
            if (_url == null)
            {
                if (_obvenexParamsUrlProvider == null || _obvenexParamsUrlProvider.ObvenexParamsUrl == null)
                {
                    throw new InvalidOperationException("you must initialize url or url provider before get data");
                }
            }

            try
            {
                return await RetrieveDataInBackground();
            }
            catch (Exception ex)
            {
                // The exception is only logged here, and control falls through to the foreground
                // attempt.
                Logger.Error("Can't Retrieve data in background, force foreground mode", ex);
            }

            return await RetrieveDataInForeground();
        }

        #region RetrieveDataInBackground

        private async Task<TDto> RetrieveDataInBackground()
        {
            // When a provider has been set, it takes precedence over _url.
            var url = _obvenexParamsUrlProvider != null ? _obvenexParamsUrlProvider.ObvenexParamsUrl : _url;

            // A default token never signals, so this request cannot be cancelled.
            var cancellationToken = new System.Threading.CancellationToken();

            // No error delegate is passed here, so HTTP failures surface as exceptions that
            // DataProvider catches.
            var response = await _httpService.Post<TDto>(
                url: url,
                content: string.Empty,
                cancellationToken: cancellationToken
            );

            return response.Data;
        }

        #endregion

        #region RetrieveDataInForeground

        private async Task<TDto> RetrieveDataInForeground()
        {
            var url = _obvenexParamsUrlProvider != null ? _obvenexParamsUrlProvider.ObvenexParamsUrl : _url;

            // The request runs inside a modal action, and errors go through _onHttpErrorDelegate.
            // Any exception here propagates out of the cache refill.
            var response = await _modalActionsManager
                .ExecuteModalAction(() =>
                {
                    return _httpService.Post<TDto>(
                        url: url,
                        content: string.Empty,
                        onHttpError: _onHttpErrorDelegate
                    );
                }, string.Empty);

            return response.Data;
        }

        #endregion

        #endregion

        #endregion
    }
}

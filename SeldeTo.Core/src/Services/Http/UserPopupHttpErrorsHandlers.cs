/*
 * Builds OnHttpError delegates that decide, for a failed request, whether to retry by showing the
 * error popup. The forever variants ask on every failure and ignore the try count, and the bounded
 * variants stop asking after a given count.
 */
using System;
using System.Threading.Tasks;
using NormeZo.Net;

namespace SeldeTo.Core.Services.Http
{
    public class UserPopupHttpErrorsHandlers
    {
        private readonly IHttpErrorPopupManager _errorPopupManager;
        private readonly OnHttpError _defaultDelegate;

        public UserPopupHttpErrorsHandlers(IHttpErrorPopupManager errorPopupManager)
        {
            _errorPopupManager = errorPopupManager;
            // The delegate is built once here, so Default always returns the same non-cancellable
            // delegate instance.
            _defaultDelegate = AskForever();
        }

        public OnHttpError Default()
        {
            return _defaultDelegate;
        }

        public OnHttpError AskNTimes(int maxTimes)
        {
            return MaxRetryDelegate(maxTimes, false);
        }

        public OnHttpError CancellableAskNTimes(int times)
        {
            return MaxRetryDelegate(times, true);
        }

        public OnHttpError AskForever()
        {
            return ForeverDelegate(false);
        }

        public OnHttpError CancellableAskForever()
        {
            return ForeverDelegate(true);
        }

        public OnHttpError ForeverDelegate(bool showCancel)
        {
            return async (ex, i) => await _errorPopupManager.ShowErrorPopup(ex, showCancel);
        }

        public OnHttpError MaxRetryDelegate(int maxTryCount, bool showCancel)
        {
            return (ex, tryCount) =>
            {
                // A negative limit or a reached limit returns false with no popup. With
                // maxTryCount 2, tryCount 0 and 1 show the popup and tryCount 2 returns false, and
                // a limit of 0 never asks.
                if (maxTryCount < 0 || tryCount >= maxTryCount)
                {
                    return Task.FromResult(false);
                }

                return _errorPopupManager.ShowErrorPopup(ex, showCancel);
            };
        }
    }
}

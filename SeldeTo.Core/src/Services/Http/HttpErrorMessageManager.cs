/*
 * Maps a failure to the resource key of the message to show. Any other exception, including null,
 * gets the generic network error key.
 */
using System;
using System.Net;
using NormeZo.Net.Exceptions;

namespace SeldeTo.Core.Services.Http
{
    public class HttpErrorMessageManager : IHttpErrorMessageManager
    {
        public string FindMessageKey(Exception ex)
        {
            var messageKey = "NetworkErrorPopupDefaultMessage";
            if (ex is NoNetworkAvailableException)
            {
                messageKey = "NoNetworkAvailablePopupMessage";
            }
            else if (ex is NetworkTimeoutException)
            {
                messageKey = "TimeoutErrorPopupMessage";
            }
            else if (ex is HttpFailureException exHttp)
            {
                // Integer division gives the status class: 404 becomes 4 and 503 becomes 5.
                // Classes other than 3, 4 and 5 keep the default key.
                var statusClass = (int)exHttp.StatusCode / 100;
                switch (statusClass)
                {
                    case 3:
                        messageKey = "RedirectionErrorPopupMessage";
                        break;
                    case 4:
                        messageKey = "ClientOrServerErrorPopupMessage";
                        break;
                    case 5:
                        messageKey = "ServerErrorPopupMessage";
                        break;
                }

                // These checks run after the class switch and override it: 503 yields the
                // service-unavailable key instead of the server key, and 504 or 408 yield the
                // timeout key.
                if (exHttp.StatusCode == HttpStatusCode.ServiceUnavailable)
                {
                    messageKey = "ServiceUnavailableErrorPopupMessage";
                }
                else if (exHttp.StatusCode == HttpStatusCode.GatewayTimeout || exHttp.StatusCode == HttpStatusCode.RequestTimeout)
                {
                    messageKey = "TimeoutErrorPopupMessage";
                }
            }

            return messageKey;
        }
    }
}

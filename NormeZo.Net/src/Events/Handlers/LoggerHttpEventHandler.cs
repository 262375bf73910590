/*
 * Static handlers whose signatures match EventHandler of HttpErrorEvent and HttpResponseEvent, so
 * they can be subscribed to the OnError and OnResponse events. Each entry logs the full URI and
 * its part before the query, separated by '|' and wrapped in asterisks.
 */
using System;
using System.Net;

using NormeZo.Net.Events;
using NormeZo.Net.Exceptions;
using NormeZo.Net.Extensions;
using NormeZo.LoggerFacade;

namespace NormeZo.Net.Events.Handlers
{
    public class LoggerHttpEventHandler
    {
        private static readonly ILogger Logger = Log.ForContext<LoggerHttpEventHandler>();

        public static void LogHttpError(object sender, HttpErrorEvent e)
        {
            // Only an HttpFailureException carries a status and error body, so it gets the status
            // plus a second entry with that data. Any other cause logs the method, URL and
            // message.
            if (e.Cause is HttpFailureException ex)
            {
                Logger.Error(
                    "Http error status={0}, method={1}, url=*{2}|{3}*, reason:*{4}*",
                    new object[] { (int)ex.StatusCode, e.Method, e.Uri.AbsoluteUri, e.Uri.WithoutQuery(), e.Cause.Message }
                );

                Logger.Error(
                    "Http error data : *{0}*",
                    new object[] { ex.HttpData }
                );
            }
            else
            {
                Logger.Error(
                    "Http error method={0}, url=*{1}|{2}*, reason:*{3}*",
                    new object[] { e.Method, e.Uri.AbsoluteUri, e.Uri.WithoutQuery(), e.Cause.Message }
                );
            }
        }

        public static void LogHttpResponse(object sender, HttpResponseEvent e)
        {
            // Only 200 OK logs at Info level. Any other status, even 204 or 201, logs as Error
            // with the reason phrase.
            if (e.Response.StatusCode == HttpStatusCode.OK)
            {
                Logger.Info(
                    "Http response method={0}, url=*{1}|{2}*, status={3}",
                    new object[] { e.Method, e.Uri.AbsoluteUri, e.Uri.WithoutQuery(), e.Response.StatusCode }
                );
            }
            else
            {
                Logger.Error(
                    "Http response method={0}, url=*{1}|{2}*, status={3}, reason=*{4}*",
                    new object[] { e.Method, e.Uri.AbsoluteUri, e.Uri.WithoutQuery(), e.Response.StatusCode, e.Response.ReasonPhrase }
                );
            }
        }
    }
}

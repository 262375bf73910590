/*
 * Turns HTTP errors raised by IHttpService instances into action tags. Register subscribes
 * TagHttpError to each service's OnError event, and UnRegister removes it. Each error becomes a
 * label built from the app name, the failure kind, the HTTP method and the request path, and is
 * sent as an Action tag with the configured subsite. Either the obsolete analytics service or the
 * facade does the sending, depending on which constructor built the handler.
 */
using System;
using System.Collections.Generic;
using ILogger = NormeZo.LoggerFacade.ILogger;
using Log = NormeZo.LoggerFacade.Log;

namespace SeldeTo.Analytics.Providers.AtInternet.Net
{
    public class AnalyticsHttpEventHandler
    {
        private static readonly ILogger Logger = Log.ForContext<AnalyticsHttpEventHandler>();

        /// <summary>
        /// Labels use :: as the separator; only HTTP failures carry the numeric status code.
        /// </summary>
        private const string HTTP_FAILURE_PATTERN = "{0}::{1}::{2}::{3}";
        private const string PARSED_EXCEPTION_PATTERN = "{0}::ParsedException::{1}::{2}";
        private const string TIMEOUT_EXCEPTION_PATTERN = "{0}::TimeoutException::{1}::{2}";

        private readonly IAtInternetFacade _facade;
        private readonly IAtInternetAnalyticsService _analyticsService;

        private readonly string _appName;
        private readonly int _subsite;

        [Obsolete("use AtInternetFacade instead")]
        public AnalyticsHttpEventHandler(IAtInternetAnalyticsService analyticsService, string appName, int subsite=-1){
            _analyticsService = analyticsService;
            _appName = appName;
            _subsite = subsite;
        }

        public AnalyticsHttpEventHandler(IAtInternetFacade atInternetFacade, string appName, int subsite=-1){
            _facade = atInternetFacade;
            _appName = appName;
            _subsite = subsite;
        }

        public void Register(IEnumerable<NormeZo.Net.IHttpService> services){
            // A null collection is ignored, and null entries inside it are skipped by the
            // single-service overload.
            if(services != null) {
                foreach (var service in services) {
                    Register(service);
                }
            }
        }

        public void UnRegister(IEnumerable<NormeZo.Net.IHttpService> services){
            if(services != null) {
                foreach (var service in services) {
                    UnRegister(service);
                }
            }
        }

        public void Register(NormeZo.Net.IHttpService service){
            // Subscribing the same service twice adds the handler twice, so each of its errors is
            // then tagged twice.
            if(service != null)
                service.OnError += TagHttpError;
        }

        public void UnRegister(NormeZo.Net.IHttpService service){
            if(service != null)
                service.OnError -= TagHttpError;
        }

        public void TagHttpError(object sender, NormeZo.Net.Events.HttpErrorEvent e){
            try {
                // The obsolete service is used when it is set; otherwise the facade from the other
                // constructor is used.
                if (_analyticsService != null)
                {
                    _analyticsService.TagAction(GetLabel(e), ActionTagType.Action, _subsite);
                }
                else
                {
                    _facade.TagAction(GetLabel(e), ActionTagType.Action, _subsite);
                }
            } catch (Exception ex) {
                // This also catches the ArgumentException from GetLabel, so unrecognised error
                // causes are logged and never tagged.
                Logger.Error("Can't send xiti network error", ex);
            }
        }

        private string GetLabel(NormeZo.Net.Events.HttpErrorEvent e){
            var httpFailure = e.Cause as NormeZo.Net.Exceptions.HttpFailureException;
            if(httpFailure != null){
                return string.Format(HTTP_FAILURE_PATTERN, _appName, (int)httpFailure.StatusCode, e.Method, GetPath(e.Uri));
            }
            if(e.Cause is NormeZo.Net.Exceptions.HttpResponseParseException){
                return string.Format(PARSED_EXCEPTION_PATTERN, _appName, e.Method, GetPath(e.Uri));
            }
            if(e.Cause is NormeZo.Net.Exceptions.NetworkTimeoutException){
                return string.Format(TIMEOUT_EXCEPTION_PATTERN, _appName, e.Method, GetPath(e.Uri));
            }
            throw new ArgumentException("Unhandled HttpErrorEvent", e.Cause);
        }

        private string GetPath(Uri uri){
            // Keeps everything before the first ?, which drops the query string from the label.
            return uri.AbsoluteUri.Split('?')[0];
        }
    }
}

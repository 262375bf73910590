/*
 * Sends crash and error reports to App Center Crashes, optionally attaching the current app logs,
 * and turns failures raised by registered HTTP services into tracked errors. Init stores the key,
 * starts App Center with only Crashes, disables Analytics and installs the report callbacks.
 * Register subscribes ServiceOnError to a service's OnError event. ServiceOnError tags each
 * qualifying failure with the HTTP method and the path, plus the status code for HTTP failures.
 */
using System;
using System.Collections.Generic;
using NormeZo.Logging;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using NormeZo.Net;
using NormeZo.Net.Exceptions;

namespace NormeZo.AppCenter
{
    public class CrashReporterService : ICrashReporterService
    {
        private string _key = null;

        private const string KEY_METHOD = "method";
        private const string KEY_PATH = "path";
        private const string KEY_STATUS_CODE = "statusCode";

        public ILogDataSourceService LogDataSource
        {
            get;
            set;
        }
        
        public CrashReporterService(ILogDataSourceService logDataSource)
        {
            LogDataSource = logDataSource;           
        }

        public void Init(string key, bool autoSend = true, bool showUpdateReminder = true, bool checkForUpdateOnLaunch = true, bool attachAppLogs = true)
        {            
            _key = key; 

            Microsoft.AppCenter.AppCenter.Start(key, typeof(Crashes));

            Analytics.SetEnabledAsync(false);

            // When autoSend is false, App Center holds each crash report until the user confirms
            // sending it.
            Crashes.ShouldAwaitUserConfirmation = () => { return !autoSend; };
            Crashes.ShouldProcessErrorReport = (report) =>
            {
                if (autoSend)
                {
                    return true;
                }

                return true;
            };
            // Each report gets the full log text as one attachment named after the local time it
            // was built; returning null sends the report with no attachment.
            Crashes.GetErrorAttachments = (report) =>
            {
                if (attachAppLogs && LogDataSource != null)
                {
                    return new [] { ErrorAttachmentLog.AttachmentWithText(LogDataSource.GetLogs(), $"{DateTime.Now:yyyy-MM-dd-HHmmss}-logs") };
                }

                return null;
            };

            if (showUpdateReminder)
            {
                CheckForUpdate();
            }
        }

        public void CheckForUpdate()
        {
            // requires distribute which we don't have here
        }

        /// <summary>
        /// The subscription keeps this reporter referenced by the service, so pair it with
        /// UnRegister on the same service to detach.
        /// </summary>
        public void Register(IHttpService service)
        {            
            service.OnError += ServiceOnError;
        }

        public void UnRegister(IHttpService service)
        {            
            service.OnError -= ServiceOnError;
        }

        void ServiceOnError(object sender, Net.Events.HttpErrorEvent e)
        {            
            var httpFailureException = e.Cause as HttpFailureException;
            // Only HTTP failures carry a status code, so only this branch adds one to the
            // properties.
            if(httpFailureException != null)
            {
                var errorProperties = new Dictionary<string, string>
                {
                    { KEY_STATUS_CODE, httpFailureException.StatusCode.ToString() },
                    { KEY_METHOD, e.Method.ToString() },
                    { KEY_PATH, GetPath(e.Uri) }
                };

                Crashes.TrackError(e.Cause, errorProperties);
            }
            
            // Parse and timeout failures have no status code, so only the method and path are
            // attached.
            if(e.Cause is Net.Exceptions.HttpResponseParseException || e.Cause is Net.Exceptions.NetworkTimeoutException)
            {
                var errorProperties = new Dictionary<string, string>
                {                    
                    { KEY_METHOD, e.Method.ToString() },
                    { KEY_PATH, GetPath(e.Uri) }
                };

                Crashes.TrackError(e.Cause, errorProperties);
            }
        }

        /// <summary>
        /// Dropping everything from the first '?' keeps the query string out of reports, so a URI
        /// ending in /items?id=5 is reported ending in /items.
        /// </summary>
        private string GetPath(Uri uri)
        {
            return uri.AbsoluteUri.Split('?')[0];
        }

        /// <summary>
        /// The method label is stored under the same key that HTTP errors use for the request
        /// method.
        /// </summary>
        public void ReportException(Exception ex, string method)
        {
            var errorProperties = new Dictionary<string, string>
                {
                    { KEY_METHOD, method }
                };

            Crashes.TrackError(ex, errorProperties);
        }        
    }
}

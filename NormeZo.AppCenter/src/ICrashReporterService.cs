/*
 * Contract for the crash reporter: Init configures reporting, Register and UnRegister attach or
 * detach HTTP error tracking, and ReportException records a handled exception.
 */
using System;
using NormeZo.Logging;
using NormeZo.Net;

namespace NormeZo.AppCenter
{
    public interface ICrashReporterService
    {
        ILogDataSourceService LogDataSource { get; set; }

        void Init(string key, bool autoSend = true, bool showUpdateReminder = true, bool checkForUpdateOnLaunch = true, bool attachAppLogs = true);
        void Register(IHttpService service);
        void UnRegister(IHttpService service);

        void ReportException(Exception ex, string method);
    }
}

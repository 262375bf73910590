/*
 * Registers one shared crash reporter with Autofac, built from a log data source if the container
 * has one. AutoActivate builds it when the container is built, so Init runs with this module's
 * property values at startup.
 */
using Autofac;
using NormeZo.Logging;

namespace NormeZo.AppCenter.Autofac
{
    public class CrossAppCenterModule : Module
    {
        public bool AutoInit { get; set; } = true;
        public string Key { private get; set; }
        public bool AutoSend { private get; set; }
        public bool ShowUpdateReminder { private get; set; }
        public bool CheckForUpdateOnLaunch { private get; set; }
        public bool AttachAppLogs { private get; set; }

        protected override void Load(ContainerBuilder builder)
        {
            builder.Register(c =>
            {
                ICryptoLogDataSourceService logDataSource;
                // TryResolve leaves logDataSource null when no source is registered, and the
                // reporter then sends reports without log attachments.
                c.TryResolve(out logDataSource);

                return CrossAppCenter.CreateInstance(logDataSource);
            }).As<ICrashReporterService>().OnActivated(s =>
            {
                // With AutoInit false, Init is not called and the reporter stays unconfigured.
                if(AutoInit)
                {
                    s.Instance.Init(Key, AutoSend, ShowUpdateReminder, CheckForUpdateOnLaunch, AttachAppLogs);
                }                
            }).AutoActivate().SingleInstance();
        }
    }
}

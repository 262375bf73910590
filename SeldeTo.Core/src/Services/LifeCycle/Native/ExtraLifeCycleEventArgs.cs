/*
 * Event data for the extra resume and pause events, carrying an optional cause string. The
 * constants name known causes, and the parameterless constructor leaves Cause null.
 */
using System;

namespace SeldeTo.Core.Services.LifeCycle.Native
{
    public class ExtraLifeCycleEventArgs: EventArgs
    {
        public const string IOS_SAFARI_WEB_VIEW = "IosSafariWebView";
        public const string IOS_CALL = "IosCall";
        public const string IOS_MAIL = "IosMail";

        public string Cause { get;  private set; }

        public ExtraLifeCycleEventArgs() { }
        public ExtraLifeCycleEventArgs(string cause) { Cause = cause; }
    }
}

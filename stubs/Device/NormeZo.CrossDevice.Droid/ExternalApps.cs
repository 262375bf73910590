// Stand-in helper for the NormeZo.CrossDevice.Droid stand-in phone classes: what an Android intent would have opened
// outside the app (mail app, messages, browser, dialer, maps, settings...). Each start is kept in
// order and raised as an event, one line "<app>: <what>", so the phone's screen can show it.
using System;
using System.Collections.Generic;

namespace StandIns
{
    public static class ExternalApps
    {
        static readonly List<string> _started = new List<string>();

        public static event EventHandler<string> Started;

        public static IReadOnlyList<string> All
        {
            get { lock (_started) return _started.ToArray(); }
        }

        internal static void Start(string app, string what)
        {
            var line = $"{app}: {what}";
            lock (_started)
                _started.Add(line);
            Started?.Invoke(null, line);
        }
    }
}

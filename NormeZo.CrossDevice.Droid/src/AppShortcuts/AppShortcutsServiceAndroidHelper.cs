/*
 * Static entry points the Android activity calls to reach the shared shortcut service. Init runs
 * first with the launching intent: it marks the service ready, sets the target activity type, and
 * records any launching shortcut.
 */
using System;
using Android.Content;

namespace NormeZo.CrossDevice.AppShortcuts
{
    public static class AppShortcutsServiceAndroidHelper
    {
        private static IAppShortcutsAndroidController Controller => CrossDeviceService.AppShortcutsService as IAppShortcutsAndroidController;

        public static void Init(Type receiverType, Intent intent)
        {
            Controller.Init();
            Controller.SetReceiverType(receiverType);
            Controller.HandleIntent(intent, true);
        }

        /// <summary>
        /// Later intents are reported as non-launching taps.
        /// </summary>
        public static void HandleIntent(Intent intent)
            => Controller.HandleIntent(intent ,false);
    }
}

using System;

namespace NormeZo.Forms.Extras.Utils
{
    public static class ThreadHelper
    {
        /// <summary>
        /// Defaults to 1 until Init is called, so IsOnMainThread compares against thread 1 before
        /// then.
        /// </summary>
        public static int MainThreadId { get; private set; } = 1;

        // Can be useful in case of multi threaded testing, when tests are not run
        // on the main thread
        public static void Init()
        {
            // Must be called from the thread that should count as the main one, since it records
            // the caller's thread.
            MainThreadId = Environment.CurrentManagedThreadId;
        }

        // Can be useful in case of multi threaded testing, when tests are not run
        // on the main thread
        public static void Init(int mainThreadId)
        {
            MainThreadId = mainThreadId;
        }

        public static bool IsOnMainThread => Environment.CurrentManagedThreadId == MainThreadId;
    }
}

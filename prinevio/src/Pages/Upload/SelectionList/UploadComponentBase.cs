/*
 * Wraps asynchronous add-file and delete-file callbacks as objects, each taking its delegate in
 * the constructor and exposing it through a property that only the class itself can set.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Upload.SelectionList
{

    public class UploadAddFileAction
    {
        #region Methods and Properties
        /// <summary>
        /// The delegate takes two uploadable files plus a task-returning function and returns a
        /// task that the caller can await.
        /// </summary>
        public Func<SeldeTo.GED.IUploadableFile, SeldeTo.GED.IUploadableFile, Func<System.Threading.Tasks.Task>, System.Threading.Tasks.Task> Action { get; private set; }
        public UploadAddFileAction(Func<SeldeTo.GED.IUploadableFile, SeldeTo.GED.IUploadableFile, Func<System.Threading.Tasks.Task>, System.Threading.Tasks.Task> action)
        {
            Action = action;
        }
        #endregion
    }


    public class UploadDeleteFileAction
    {
        #region Methods and Properties
        /// <summary>
        /// This has the same shape as the add action, but the delegate takes a single file.
        /// </summary>
        public Func<SeldeTo.GED.IUploadableFile, Func<System.Threading.Tasks.Task>, System.Threading.Tasks.Task> Action { get; private set; }
        public UploadDeleteFileAction(Func<SeldeTo.GED.IUploadableFile, Func<System.Threading.Tasks.Task>, System.Threading.Tasks.Task> action)
        {
            Action = action;
        }
        #endregion
    }


}

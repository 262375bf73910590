/*
 * Abstract base for upload list view models: it keeps the upload model given at construction for
 * subclasses and, each time the page appears, runs the base appearing logic, then the SendEvent
 * hook.
 */
using System.Collections.Generic;
using NormeZo.Commons;
using NormeZo.Net;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Domains.Upload;
using NormeZo.Localization;
using Xamarin.Forms;
using prinevio.Sources.Res;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Session;
using prinevio.Sources.Model.User;

namespace prinevio.Sources.Pages.Upload.List
{
    public abstract class UploadListViewModelBase : PeViewModelBase
    {
        /// <summary>
        /// Runs on every appearance, after base.OnAppearing has finished; each subclass decides
        /// what it sends.
        /// </summary>
        protected abstract void SendEvent();

        public UploadListViewModelBase(Model.Session.ISessionManager session, Services.Authenticated.ILoginNavigationService navigationService, IUploadModel uploadModel) : base(session, navigationService)
        {
            UploadModel = uploadModel;
        }

        protected IUploadModel UploadModel { get; private set; }

        public override void OnAppearing()
        {
            base.OnAppearing();

            SendEvent();
        }
    }
}

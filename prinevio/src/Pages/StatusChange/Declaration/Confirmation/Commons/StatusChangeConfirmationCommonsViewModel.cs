/*
 * Backs the status-change confirmation page, exposing texts, an icon and a title taken from the
 * base class's StatusChange. Each appearance reports a screen view through the tracker. When
 * uploads are required and enabled in configuration, the finish command opens the attachment page
 * and passes it the status change; otherwise it returns to the navigation root. Going back also
 * returns to the root, after the tap is logged.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Commons
{
    public class StatusChangeConfirmationCommonsViewModel : StatusChangeDeclarationViewModelBase
    {
        private ExclusiveCommand _finishCommand;
        private readonly StatusChangeConfirmationCommonsPageTracker _tracker;
        private readonly IAppConfigurationManager _configurationManager;

        public StatusChangeConfirmationCommonsViewModel(ISessionManager session, ILoginNavigationService navigationService, StatusChangeConfirmationCommonsPageTracker tracker, IAppConfigurationManager configurationManager) : base(session, navigationService)
        {
            _tracker = tracker;
            _configurationManager = configurationManager;
        }

        public override void OnChildAppearing()
        {
            base.OnChildAppearing();
            SendEvent();
        }

        private void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        public override int CurrentStep => this.StatusChange.NumberOfStep;

        /// <summary>
        /// Lowercased label: for example, a label of "Marriage" yields "marriage". The value is
        /// null when StatusChange or its label is null.
        /// </summary>
        public string StatusChangeTitle => StatusChange?.ListItemLabel?.ToLower();

        public string StatusChangeConfirmationCommonsText => StatusChange?.ConfirmationPageText;

        public string StatusChangeConfirmationCommonsPageTextTitle => StatusChange?.ConfirmationPageTextTitle;

        public string StatusChangeConfirmationCommonsPageIcon => StatusChange?.ConfirmationPageIcon;

        public override bool IsBackButtonVisible => StatusChange != null && StatusChange.IsBackButtonVisible;

        public ExclusiveCommand FinishCommand
        {
            get
            {
                // The command is created on first access and cached in _finishCommand, so bindings
                // reuse one instance. The upload check runs each time the command executes, so
                // configuration changes made after creation still take effect.
                return _finishCommand ?? (_finishCommand = new ExclusiveCommand(async () =>
                {
                    if (NeedDocumentUploadable)
                    {
                        _tracker.UploadAttachmentClicked();
                        await NavigationService.NavigateTo("StatusChangeConfirmationAttachmnetPage", true, false,
                            StatusChange);
                    }
                    else
                    {
                        _tracker.EndClicked();
                        await NavigationService.GoBackToRoot(true);
                    }
                }, "default"));
            }
        }

        public override string Title => StatusChange?.PageTitle;

        /// <summary>
        /// True only when the status change requires documents and the configuration reports both
        /// that uploads are open and that it is available. Because &amp;&amp; short-circuits,
        /// IsConfigurationAvailable is not called when an earlier check is false.
        /// </summary>
        public bool NeedDocumentUploadable =>
            StatusChange != null && StatusChange.NeedDocumentUploadable && _configurationManager.IsUploadOpen &&
            _configurationManager.IsConfigurationAvailable();

        public override Task GoBack()
        {
            _tracker.GoBackClicked();
            return NavigationService.GoBackToRoot(true);
        }
    }
}

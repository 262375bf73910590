/*
 * Backs the Report an Issue page: it reports page launches, back navigation and mail clicks to the
 * tracker, and builds a support mail when the open-mail command runs. The subject and body come
 * from localized templates filled with device details, the app version and session-dependent user
 * values, which fall back to resource texts without a valid session. A toggle, set on by Init and
 * flipped by its command, decides whether the crypto log data is attached.
 */
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using NormeZo.CrossDevice.Composers;
using NormeZo.CrossDevice.Info;
using NormeZo.CrossDevice;
using NormeZo.Logging;
using NormeZo.Logging.Utils;
using NormeZo.Utils.Commands;
using System;
using System.Threading.Tasks;
using NormeZo.Utils.Extensions.Strings;
using Xamarin.Forms;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Utils;

namespace prinevio.Sources.Pages.Informations.ReportAnIssue
{
    public class ReportAnIssueViewModel : PeViewModelBase
	{
        private readonly ReportAnIssuePageTracker _traker;
		readonly IMailComposerService _mailComposerService;
        readonly IApplicationInformationsService _applicationInformationService;
		readonly ICryptoLogDataSourceService _cryptoLogDataSourceService;
        readonly IMailRecipientProvider _mailRecipientProvider;
		ExclusiveCommand _openMailComposerCommand;
		ExclusiveCommand _allowSendTechnicalInformationCommand;
		bool _allowSendTechnicalInformation;

        public ReportAnIssueViewModel(ILoginNavigationService navigationService,
									  ISessionManager session,
                                      IApplicationInformationsService applicationInformationService,
                                      ReportAnIssuePageTracker traker,
									  IMailComposerService mailComposerService,
									  ICryptoLogDataSourceService cryptoLogDataSourceService,
                                      IMailRecipientProvider mailRecipientProvider) : base(session, navigationService)
        {
            _traker = traker;
			_mailComposerService = mailComposerService;
            _applicationInformationService = applicationInformationService;
			_cryptoLogDataSourceService = cryptoLogDataSourceService;
            _mailRecipientProvider = mailRecipientProvider;
        }

        /// <summary>
        /// Every appearance, not only the first, reports a page launch.
        /// </summary>
        public override void OnAppearing()
        {
            SendEvent();
        }

        private void SendEvent()
        {
            _traker.PageLaunched(this);
        }
       
		/// <summary>
		/// The backing field starts false, so log attachment stays off until Init runs or the user
		/// toggles it.
		/// </summary>
		public void Init()
		{
            AllowSendTechnicalInformation = true;
		}

		/// <summary>
		/// The back click is tracked before navigation is delegated to the base class.
		/// </summary>
		public override Task GoBack()
        {
            _traker.BackClicked(this);
            return base.GoBack();
        }

		public ExclusiveCommand AllowSendTechnicalInformationCommand
		{
			// The command is created on first access and then reused; running it negates the
			// toggle through the setter, which raises the change notification.
			get => _allowSendTechnicalInformationCommand
				?? (_allowSendTechnicalInformationCommand = new ExclusiveCommand(() =>
					AllowSendTechnicalInformation = !AllowSendTechnicalInformation));
		}

        public ExclusiveCommand OpenMailComposerCommand
        {
            get => _openMailComposerCommand
                ?? (_openMailComposerCommand = new ExclusiveCommand(() =>
                {
                    // Building and composing the mail runs on the main thread.
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                    {
                        _traker.MailClicked(this);

                        PreparedMail mail = new PreparedMail()
                            .WithRecipient(_mailRecipientProvider.MailSupportRecipient)
                            .WithSubject(GetMailObjectMessage())
                            .WithTextBody(GetMailFeedbackBody());

                        if (AllowSendTechnicalInformation)
                        {
                            var extension = _cryptoLogDataSourceService.MimeType.GetExtension();
                            // A null extension from the MIME type lookup falls back to .txt.
                            extension = extension ?? ".txt";

                            // The file name is seventeen digits of local time down to
                            // milliseconds, followed by the extension.
                            mail = mail.WithAttachment(new MailAttachment(
                                _cryptoLogDataSourceService.GetLogs(),
                                $"{DateTime.Now:yyyyMMddhhmmssfff}{extension}",
                                _cryptoLogDataSourceService.MimeType));
                        }

                        _mailComposerService.Compose(mail);
                    });
                }));
        }

		private string GetMailObjectMessage()
		{
			// Index 0 of the chosen platform template receives the market version and index 1 the
			// Rsin text.
			string appName = Device.RuntimePlatform == Device.Android ? AppResources.ReportAnIssueMailObjectAndroid : AppResources.ReportAnIssueMailObjectIos;
			return string.Format(appName, _applicationInformationService.GetMarketVersion(), Rsin);
		}

        private string GetMailFeedbackBody()
        {
            // Four line breaks separate the resource body from the device footer.
            string body = $"{AppResources.ReportAnIssueMailBody}\n\n\n\n";

            string assedicCode = AssedicCode;

			string emailFooter = AppResources.MailDeviceInformationFooter;

            // An empty or whitespace assedicCode removes the footer's "\n{6}" part; this matches
            // only if the template places that placeholder right after a newline.
            if (string.IsNullOrWhiteSpace(assedicCode)) 
			{
				emailFooter = emailFooter.Replace("\n{6}", "");
            }

            // The arguments fill placeholders {0} to {6} in this order: manufacturer with its
            // first letter capitalized, model, device version, app title, market version, Rsin
            // text and assedicCode.
            body += string.Format(
				emailFooter,
				CrossDeviceService.DeviceInfo.GetDeviceManufacturer().CapitalizeFirst(),
				CrossDeviceService.DeviceInfo.GetDeviceCommercialModel(),
				CrossDeviceService.DeviceInfo.GetVersion(),
				AppResources.AppTitle,
				_applicationInformationService.GetMarketVersion(),
				Rsin,
                assedicCode);

            return body;
        }

        string Rsin
        {
            get
            {
                // Without a user or a valid session, the not-connected resource text is used;
                // candidate users get a fixed resource text instead of their Rsin.
                if (Session.CurrentUser?.UserInfo != null && Session.IsSessionValid())
                {
                    if (Session.CurrentUser.UserInfo.IsCandidate())
						return AppResources.MailCandidateConnected;

                    return Session.CurrentUser.UserInfo.Rsin;
                }

				return AppResources.MailRsinNotConnected;
            }
        }

        string AssedicCode
        {
            get
            {
                // Returns empty rather than null without a valid session, which makes the footer
                // drop its {6} part.
                if (Session.CurrentUser?.UserInfo == null || !Session.IsSessionValid())
                {
                    return string.Empty;
                }

                return Session.CurrentUser.UserInfo.AssedicCode;
            }
        }

        public string ReportAnIssueExplanationLabel => AppResources.ReportAnIssueExplanationLabel;
        /// <summary>
        /// Reads the navigation service's current page on every access.
        /// </summary>
        public bool IsPageModal => NavigationService.Current.IsModal;

		public bool AllowSendTechnicalInformation
        {
			get => _allowSendTechnicalInformation;
			set
			{
				// The field and bindings are updated only on a real change, so assigning the same
				// value raises nothing.
				if (AllowSendTechnicalInformation != value)
				{
					_allowSendTechnicalInformation = value;
					RaisePropertyChanged(() => AllowSendTechnicalInformation);
				}
			}
		}
    }
}

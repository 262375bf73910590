/*
 * Backs the closed-subject page: Init builds a reminder message from the signed-in user's
 * identifier and asks the device whether it can make phone calls. The appearing, back and call
 * actions each notify the tracker. Init must run before the call command is used, because
 * CanMakePhoneCall stays false until then and the command does nothing while it is false.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using NormeZo.CrossDevice;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.ClosedSubject
{
    public class ClosedSubjectViewModel : PeViewModelBase, IClosedSubjectViewModel
    {
        private readonly IClosedSubjectPageTracker _tracker;
        private readonly IDeviceService _deviceService;
        private ICommand _callCommand;

        public string ReminderIdMessage { get; private set; }

        public bool CanMakePhoneCall { get; private set; }

        public ClosedSubjectViewModel(ISessionManager session,
            ILoginNavigationService navigationService,
            IClosedSubjectPageTracker tracker,
            IDeviceService deviceService)
            : base(session, navigationService)
        {
            _tracker = tracker;
            _deviceService = deviceService;
        }

        public void Init()
        {
            ReminderIdMessage = BuildReminderIdMessage();
            CanMakePhoneCall = _deviceService.CanMakePhoneCall(string.Empty);
        }

        /// <summary>
        /// Keeps only the first seven characters of Rsin, so a ten-character value is cut to seven;
        /// a value shorter than seven makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        private string BuildReminderIdMessage() => string.Format(AppResources.ClosedSubjectReminderIdMessage, Session.CurrentUser.UserInfo.Rsin.Substring(0, 7));

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched();
        }

        public override Task GoBack()
        {
            // Tracked before navigating, so the click is recorded even if base navigation throws.
            _tracker.GoBackClicked();
            return base.GoBack();
        }

        /// <summary>
        /// Created on first read and cached in _callCommand, so later reads return the same command
        /// instance.
        /// </summary>
        public ICommand CallCommand => _callCommand ?? (_callCommand = new ExclusiveCommand(() =>
                                           {
                                               if (CanMakePhoneCall)
                                               {
                                                   _tracker.PhoneCallClicked();
                                                   _deviceService.MakePhoneCall("0000");
                                               }
                                           }, "default"));
    }
}

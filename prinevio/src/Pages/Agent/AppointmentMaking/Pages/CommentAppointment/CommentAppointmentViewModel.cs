/*
 * Backs the appointment comment page: it holds the typed comment, keeps IsValid true exactly when
 * that text is non-empty, and on validate hands the comment to the appointment-making manager
 * before navigating to the summary page. The tracker is called on appearing, going back and
 * validating, each time before the base or follow-up work runs.
 */
using prinevio.Sources.Model.AppointmentMaking;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.CommentAppointment
{
    public class CommentAppointmentViewModel : PeViewModelBase, ICommentAppointmentViewModel
    {
        private readonly ICommentAppointmentPageTracker _tracker;
        private readonly IAppointmentMakingManager _appointmentManager;

        private ICommand _validateCommand;
        private string _userComment;
        private bool _isValid;

        public CommentAppointmentViewModel(ISessionManager session, ILoginNavigationService navigationService, 
            ICommentAppointmentPageTracker tracker, IAppointmentMakingManager appointmentMakingManager)
            : base(session, navigationService)
        {
            _tracker = tracker;
            _appointmentManager = appointmentMakingManager;
        }

        public void Init()
        {
            UserComment = string.Empty;
            // Set directly as well, because the UserComment setter skips recomputing IsValid when
            // the text is already empty.
            IsValid = false;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched();
        }

        public override Task GoBack()
        {
            _tracker.GoBackClicked();
            return base.GoBack();
        }

        public ICommand ValidateCommand
        {
            get
            {
                // Created once and cached in the field, so bindings keep getting the same command
                // instance.
                return _validateCommand ?? (_validateCommand = new ExclusiveCommand(async () =>
                {
                    _tracker.ValidateClicked();
                    // The comment is saved before navigation, so the summary page is reached with
                    // the text already passed to the manager.
                    _appointmentManager.SaveUserComment(_userComment);
                    await NavigationService.NavigateTo("SummaryPage", true);
                }, "default"));
            }
        }

        public string UserComment
        {
            get { return _userComment; }
            set
            {
                if (_userComment != value)
                {
                    _userComment = value;
                    // Only null or empty text is invalid; a comment of just spaces, such as "  ",
                    // sets IsValid to true.
                    IsValid = !string.IsNullOrEmpty(_userComment);
                    RaisePropertyChanged(nameof(UserComment));
                }
            }
        }

        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                if (_isValid != value)
                {
                    _isValid = value;
                    RaisePropertyChanged(nameof(IsValid));
                }
            }
        }
    }
}

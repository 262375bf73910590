/*
 * Drives a two-step question about deaf assistance. Answering Yes reveals the assistance options,
 * while No saves the None choice. Picking an option saves it through the appointment-making
 * manager and navigates to the subjects page. Each command reports its click to the tracker before
 * acting, and the page launch is reported on appearing. Saving an answer and going back both call
 * Reset, which hides the options again and raises ResetNeeded for subscribers.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.AppointmentMaking;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Time;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.DeafHelper
{
    public class DeafHelperViewModel : PeViewModelBase, IDeafHelperViewModel
    {
        private readonly IDeafHelperPageTracker _tracker;
        private readonly IAppointmentMakingManager _appointmentMakingManager;
        private readonly ITimeService _timeService;

        /// <summary>
        /// Raised only by Reset, with empty event args.
        /// </summary>
        public event EventHandler ResetNeeded;

        private bool _showDeafAssistanceOptions;

        public DeafHelperViewModel(ISessionManager session, ILoginNavigationService navigationService, IDeafHelperPageTracker tracker, ITimeService timeService, IAppointmentMakingManager appointmentMakingManager) : base(session, navigationService)
        {
            _tracker = tracker;
            _appointmentMakingManager = appointmentMakingManager;
            _timeService = timeService;
        }

        public override void OnAppearing()
        {
            _tracker.PageLaunched();
            base.OnAppearing();
        }

        public override Task GoBack()
        {
            Reset();
            _tracker.GoBackClicked();
            return base.GoBack();
        }

        #region Binding properties

        public bool ShowDeafAssistanceOptions
        {
            get => _showDeafAssistanceOptions;
            private set
            {
                // Skipping equal values keeps PropertyChanged from firing when nothing changed,
                // for example when Reset runs while the options are already hidden.
                if (_showDeafAssistanceOptions == value) return;
                _showDeafAssistanceOptions = value;
                RaisePropertyChanged(nameof(ShowDeafAssistanceOptions));
            }
        }

        #endregion Binding properties

        #region Binding commands

        private ICommand _yesCommand;

        /// <summary>
        /// Created on first read and cached, so every binding gets the same command instance; Yes
        /// only reveals the options and saves nothing.
        /// </summary>
        public ICommand YesCommand => _yesCommand ?? (_yesCommand = new ExclusiveCommand(() =>
        {
            _tracker.YesClicked();
            ShowDeafAssistanceOptions = true;
        }));

        private ICommand _noCommand;

        public ICommand NoCommand => _noCommand ?? (_noCommand = new ExclusiveCommand(async () =>
        {
            _tracker.NoClicked();
            // No waits briefly on the time service before saving None and navigating; the other
            // options save at once.
            await _timeService.AsyncDelay(100);
            await SelectAnswer(DeafHelpAssistance.None);
        }));

        private ICommand _magneticLoopCommand;

        public ICommand MagneticLoopCommand => _magneticLoopCommand ?? (_magneticLoopCommand = new ExclusiveCommand(async () =>
        {
            _tracker.MagneticLoopClicked();
            await SelectAnswer(DeafHelpAssistance.MagneticLoop);
        }));

        private ICommand _transcriptionCommand;

        public ICommand TranscriptionCommand => _transcriptionCommand ?? (_transcriptionCommand = new ExclusiveCommand(async () =>
        {
            _tracker.TranscriptionClicked();
            await SelectAnswer(DeafHelpAssistance.Transcription);
        }));

        #endregion Binding commands

        private async Task SelectAnswer(DeafHelpAssistance deafHelpAssistance)
        {
            _appointmentMakingManager.SaveDeafHelpAssistance(deafHelpAssistance);
            await NavigationService.NavigateTo("SubjectsPage");
            // Reset runs only after the navigation completes, so the page is back at the initial
            // question if it is shown again.
            Reset();
        }

        private void Reset()
        {
            ShowDeafAssistanceOptions = false;
            ResetNeeded?.Invoke(this, EventArgs.Empty);
        }
    }
}

/*
 * Drives the first step of the absence declaration flow. It shows how many absence days remain and
 * reports page launch, back and continue to the tracker. Continue then navigates to the absence
 * declaration page, handing on the same StatusChange object.
 */
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Formaters;
using System.Threading.Tasks;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Introduction
{
    public class StatusChangeAbsenceIntroductionViewModel : StatusChangeDeclarationDetailViewModelBase
    {
        private ExclusiveCommand _goToDeclarationCommand;
        private readonly StatusChangeAbsenceIntroductionPageTracker _tracker;

        public StatusChangeAbsenceIntroductionViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            StatusChangeAbsenceIntroductionPageTracker tracker) : base(session, navigationService)
        {
            _tracker = tracker;
        }

        public override void OnChildAppearing()
        {
            base.OnChildAppearing();
            // Runs after the base appearing logic, passing this view model as the screen payload.
            _tracker.PageLaunched(this);
        }

        public override int CurrentStep => 1;
        public override string Title => StatusChange.PageTitle;
        /// <summary>
        /// Remaining days are a fixed 35 minus days already taken, for example 35 - 12.5 gives
        /// "22.5", inserted into the resource label.
        /// </summary>
        public string InformationAboutTakenDays => ParameterizedStringFormater.Format(AppResources.StatusChangeAbsenceDaysLeftInformationLabel, (35d - StatusChange.NbDayAbsenceAlreadyTaken).ToString());

        public ExclusiveCommand GoToDeclarationCommand {
            get
            {
                // Built on first read and cached, so every binding gets the same command instance.
                return _goToDeclarationCommand ?? (
                    _goToDeclarationCommand = new ExclusiveCommand(async () =>
                    {
                        _tracker.ContinueClicked();
                        await NavigationService.NavigateTo("StatusChangeAbsenceDeclarationPage", true, false, StatusChange);
                    }));
            }
        }

        public override Task GoBack()
        {
            // The event is recorded before the base back logic runs.
            _tracker.GoBackClicked();
            return base.GoBack();
        }
    }
}

/*
 * Records one FollowAnalytics event each time the user leaves the questionnaire step, carrying the
 * exit action, every answer, the period count, the prefill state and which statements changed
 * since the saved declaration. On launch the screen is tagged and the status chosen. The next,
 * back-popup and cancel-popup handlers set the exit action and then fill the event from the view
 * model. On exit of that screen the status is added, the event is tagged with the destination and
 * reset; unlike the other steps, launching does not reset the pending event.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Pages.StatusUpdate;
using prinevio.Sources.Pages.StatusUpdate.Questions;

namespace prinevio.Sources.Analytics.StatusUpdate.Questions
{
    public class FollowStatusUpdateQuestionsAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<StatusUpdateQuestionsViewModel>
    {
        public const string FORMULAIRE_AVEC_EVENEMENT = "Actualisation 2/4";
        public const string EVT_ON_LEAVING = "Actualisation 2/4";

        /// <summary>
        /// Holds the exit action and all answer fields until the screen is exited; only Reset
        /// replaces it.
        /// </summary>
        private FollowAnalyticsEvent _exitEvent;
        private string _status;

        public FollowStatusUpdateQuestionsAnalyticsConfigurer() : base() { }

        public FollowStatusUpdateQuestionsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics) { }

        public override void Initialize()
        {
            base.Initialize();
            RegisterScreen("StatusUpdateQuestionsPageTracker.pageLaunched", HandlePageLaunched);

            RegisterEvent("StatusUpdateQuestionsPageTracker.goToNextPage", HandleGoToNext);
            RegisterEvent("StatusUpdateQuestionsPageTracker.cancelPopupConfirmed", HandleCancelled);
            RegisterEvent("StatusUpdateQuestionsPageTracker.backPopupConfirmed", HandleGoBack);

            // Gives handlers an event to write into even before the first launch.
            Reset();
        }

        private void Reset()
        {

            _exitEvent = new FollowAnalyticsEvent(FORMULAIRE_AVEC_EVENEMENT);
            _status = "premiereSaisie";
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {

            if (e.Info.ScreenName == FORMULAIRE_AVEC_EVENEMENT)
            {
                // _status is set only by launch and Reset, so the value sent is the one chosen at
                // the last launch that got past the screen check.
                _exitEvent["EtatActu"] = _status;

                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                Reset();
            }
        }

        /// <summary>
        /// Skips everything when the current navigation info already names this screen, so a
        /// repeated launch neither tags the screen again nor changes the status; the pending event
        /// is left as it was.
        /// </summary>
        public void HandlePageLaunched(StatusUpdateViewModelBase vm)
        {
            if (FollowAnalytics.CurrentNavigationInfo.ScreenName != FORMULAIRE_AVEC_EVENEMENT)
            {
                FollowAnalytics.TagScreen(FORMULAIRE_AVEC_EVENEMENT);
                if (vm.IsUpdateAvailable)
                {
                    _status = "modification";
                }
                else
                {
                    _status = "premiereSaisie";
                }
            }
        }

        public void HandleGoToNext(StatusUpdateQuestionsViewModel vm)
        {
            _exitEvent.ExitAction = "Valider";
            LoadExitEventWithDeclaration(vm);
        }

        public void HandleGoBack(StatusUpdateQuestionsViewModel vm)
        {
            _exitEvent.ExitAction = "Back";
            LoadExitEventWithDeclaration(vm);
        }

        public void HandleCancelled(StatusUpdateQuestionsViewModel vm)
        {
            _exitEvent.ExitAction = "Abandonner";
            LoadExitEventWithDeclaration(vm);
        }

        private void LoadExitEventWithDeclaration(StatusUpdateQuestionsViewModel vm)
        {
            // Every field is rewritten on each call, so the last handler run before exit decides
            // the values sent.
            _exitEvent["A suivi session formation"] = AnswerStateToAnalyticsValue(vm.TrainingAnswer);
            _exitEvent["A travaillé"] = AnswerStateToAnalyticsValue(vm.WorkedAnswer, vm.WorkedPeriodicallyAnswer);
            _exitEvent["A été en stage"] = AnswerStateToAnalyticsValue(vm.InternshipPeriodAnswer);
            _exitEvent["A été en arrêt maladie"] = AnswerStateToAnalyticsValue(vm.SickLeaveAnswer);
            _exitEvent["A été en congé maternité"] = AnswerStateToAnalyticsValue(vm.MaternityLeaveAnswer);
            _exitEvent["A perçu une nouvelle pension de retraite"] = AnswerStateToAnalyticsValue(vm.RetirementAnswer);
            _exitEvent["A perçu une nouvelle pension d'invalidité"] = AnswerStateToAnalyticsValue(vm.DisabilityAnswer);
            _exitEvent["Toujours en recherche d'emploi"] = AnswerStateToAnalyticsValue(vm.LookingForAJobAnswer);

            _exitEvent["A coché Ajouter plusieurs périodes"] = IsAddNewPeriodChecked(vm.CurrentDeclaration);
            _exitEvent["IS Nombre périodes"] = NbPeriodToAnalyticsValue(vm.WorkedPeriodicallyAnswer, vm.NbWorkedPeriod);

            _exitEvent["Pré-remplissage"] = GetPrefilledState(vm);

            // When the single worked question was answered, its saved and current statements are
            // compared; otherwise the periodic worked statement is compared instead.
            if(vm.WorkedAnswer != AnswerState.NOT_ANSWERED)
            {
                // ?. yields null when there is no saved declaration, which
                // IsModifiedStatusStatementToAnalyticsValue reports as "N/A".
                _exitEvent["A modifié travaillé"] = IsModifiedStatusStatementToAnalyticsValue(vm.CurrentDeclaration.SavedUserStatusDeclaration?.Worked, vm.CurrentDeclaration.Worked);
            }
            else
            {
                _exitEvent["A modifié travaillé"] = IsModifiedStatusStatementToAnalyticsValue(vm.CurrentDeclaration.SavedUserStatusDeclaration?.WorkedPeriodically, vm.CurrentDeclaration.WorkedPeriodically);
            }
            _exitEvent["A modifié stage"] = IsModifiedStatusStatementToAnalyticsValue(vm.CurrentDeclaration.SavedUserStatusDeclaration?.InternshipPeriod, vm.CurrentDeclaration.InternshipPeriod);
            _exitEvent["A modifié maladie"] = IsModifiedStatusStatementToAnalyticsValue(vm.CurrentDeclaration.SavedUserStatusDeclaration?.SickLeave, vm.CurrentDeclaration.SickLeave);
            _exitEvent["A modifié maternité"] = IsModifiedStatusStatementToAnalyticsValue(vm.CurrentDeclaration.SavedUserStatusDeclaration?.MaternityLeave, vm.CurrentDeclaration.MaternityLeave);
            _exitEvent["A modifié retraite"] = IsModifiedStatusStatementToAnalyticsValue(vm.CurrentDeclaration.SavedUserStatusDeclaration?.Retirement, vm.CurrentDeclaration.Retirement);
            _exitEvent["A modifié pension"] = IsModifiedStatusStatementToAnalyticsValue(vm.CurrentDeclaration.SavedUserStatusDeclaration?.Disability, vm.CurrentDeclaration.Disability);
            _exitEvent["A modifié rech emploi"] = IsModifiedStatusStatementToAnalyticsValue(vm.CurrentDeclaration.SavedUserStatusDeclaration?.LookingForAJob, vm.CurrentDeclaration.LookingForAJob);
        }

        /// <summary>
        /// Only a YES periodic work answer reports a count, e.g. YES with 3 periods gives "3"; NO
        /// or unanswered give "N/A".
        /// </summary>
        private string NbPeriodToAnalyticsValue(AnswerState answer, int nbWorkedPeriod)
        {
            if (answer == AnswerState.YES)
            {
                return nbWorkedPeriod.ToString();
            }
            else
            {
                return "N/A";
            }
        }

        /// <summary>
        /// Reads the event list of the periodic work statement: two or more events give "Oui",
        /// exactly one gives "Non", and a null statement or an empty list gives "N/A".
        /// </summary>
        private string IsAddNewPeriodChecked(IUserStatusDeclaration declaration)
        {
            if (declaration.WorkedPeriodically != null && declaration.WorkedPeriodically.DeclarationEvent.Count > 0)
            {
                if (declaration.WorkedPeriodically.DeclarationEvent.Count > 1)
                {
                    return "Oui"; 
                }
                else
                {
                    return "Non";
                }
            }
            else
            {
                return "N/A";
            }
        }

        /// <summary>
        /// Only when an update is available: "Oui" if the saved declaration has content, "Non" if
        /// IsEmpty reports it empty; otherwise "N/A".
        /// </summary>
        private string GetPrefilledState(StatusUpdateQuestionsViewModel vm)
        {
            if ((vm.IsUpdateAvailable))
            {
                if (vm.CurrentDeclaration.SavedUserStatusDeclaration.IsEmpty())
                {
                    return "Non";
                }
                else
                {
                    return "Oui";
                }
            }
            else
            {
                return "N/A";
            }
        }

        private string AnswerStateToAnalyticsValue(AnswerState answer)
        {
            if (answer == AnswerState.YES)
            {
                return "Oui";
            }
            else if (answer == AnswerState.NO)
            {
                return "Non";
            }
            else
            {
                return "N/A";
            }
        }

        /// <summary>
        /// YES in either answer wins over NO, e.g. answer1 NO and answer2 YES give "Oui"; "N/A"
        /// comes only when neither is YES or NO.
        /// </summary>
        private string AnswerStateToAnalyticsValue(AnswerState answer1, AnswerState answer2)
        {
            if (answer1 == AnswerState.YES || answer2 == AnswerState.YES){
                return "Oui";
            } 
            else if (answer1 == AnswerState.NO || answer2 == AnswerState.NO)
            {
                return "Non";
            } 
            else
            {
                return "N/A";
            }
        }

        /// <summary>
        /// Checks run in order: no saved statement gives "N/A"; differing answers give "Oui", even
        /// if the current one is unanswered; both unanswered give "N/A"; equal answers fall through
        /// to comparing the event lists. E.g. saved NO and current YES give "Oui".
        /// </summary>
        private string IsModifiedStatusStatementToAnalyticsValue<T>(IStatusStatement<T> savedStatement, IStatusStatement<T> statement) where T : IFormModel, new()
        {
            if (savedStatement == null)
            {
                return "N/A";
            }
            if (savedStatement.Answer != statement.Answer)
            {
                return "Oui";
            }
            if (statement.Answer == AnswerState.NOT_ANSWERED)
            {
                return "N/A";
            }
            // isEqual is true when the event lists are not equal by Equals, so "Oui" means the
            // events changed.
            var isEqual = !statement.DeclarationEvent.Equals(savedStatement.DeclarationEvent);
            return isEqual ? "Oui" : "Non";
        }

    }
}

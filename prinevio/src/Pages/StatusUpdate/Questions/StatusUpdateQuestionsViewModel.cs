/*
 * Runs the questions step of a status-update declaration. InitMapping links each question object
 * of the current declaration to yes, no and edit handlers and a detail-page key. The three
 * question commands look up the tapped question in that map and run the matching handler: it opens
 * a detail page, clears the answer after a confirmation, or refreshes the job-search question
 * after a training answer. InitPropertyChanged subscribes to every question and its declaration
 * event so the view gets fresh answers and summary texts, and Cleanup detaches those
 * subscriptions. Back and abort both ask for confirmation and restore the declaration state, while
 * the continue command validates the declaration before it opens the summary page.
 */
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using SeldeTo.Core.ActionsManager;
using NormeZo.Utils.Formaters;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Res;
using prinevio.Sources.Services.StatusUpdate.Commons;
using prinevio.Sources.Services.StatusUpdate.Commons.Utils;
using prinevio.Sources.Utils.Accessibility;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NormeZo.Dialogs;
using NormeZo.Utils.Commands;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Pages.StatusUpdate.Questions
{
    /// <summary>
    /// View model for the question list. The session, navigation, dialog and declaration-model
    /// services it uses through Session, NavigationService, DialogManager and
    /// UserStatusDeclarationManager are handed to StatusUpdateViewModelBase by the constructor.
    /// </summary>
    public class StatusUpdateQuestionsViewModel : StatusUpdateViewModelBase
    {

        #region Member

        /// <summary>
        /// Receives the page-launched event, the shown, confirmed and canceled events for the back
        /// and cancel popups, and the next-page event. Each call passes this view model.
        /// </summary>
        private readonly StatusUpdateQuestionsPageTracker _tracker;
        /// <summary>
        /// Fetched through GetDeclarationValidator on every use rather than cached. The validator
        /// it returns gates the move to the summary page and decides whether the job-search and
        /// internship questions are shown.
        /// </summary>
        private readonly IUserStatusDeclarationValidatorProvider _declarationValidatorProvider;
        /// <summary>
        /// Like the other command fields, this is created on the first read of its property through
        /// ??, so later reads return the same instance.
        /// </summary>
        private ExclusiveCommand<StatusUpdateQuestionCommandParameter> _yesCommand;
        private ExclusiveCommand<StatusUpdateQuestionCommandParameter> _noCommand;
        private ExclusiveCommand<StatusUpdateQuestionCommandParameter> _editCommand;
        private ExclusiveCommand _abortCommand;
        private ExclusiveCommand _statusUpdateCommand;

        /// <summary>
        /// Null until InitMapping runs. The three question commands report they cannot execute
        /// while it is null. Its keys are the statement objects CurrentDeclaration held when
        /// InitMapping ran.
        /// </summary>
        private Dictionary<IStatusStatement, StatusUpdateQuestionsStatementProperties> _questionToProperties;

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores dependencies. No question mapping or event subscription exists until Init is
        /// called.
        /// </summary>
        public StatusUpdateQuestionsViewModel(ISessionManager session, ILoginNavigationService navigationService,
            IDialogManager dialogManager, IUserStatusDeclarationModel userStatusDeclarationManager,
            StatusUpdateQuestionsPageTracker tracker,
            IModalActionsManager modalActionsManager, IUserStatusDeclarationValidatorProvider declarationValidatorProvider, StatusUpdateBasePageTracker baseTracker)
            : base(session, navigationService, dialogManager, userStatusDeclarationManager, baseTracker, modalActionsManager)
        {
            _tracker = tracker;
            _declarationValidatorProvider = declarationValidatorProvider;
        }

        #endregion


        #region Initialize

        /// <summary>
        /// The mapping is built first so the question commands can execute, then the declaration
        /// events are subscribed. InitPropertyChanged clears its own handlers first, so calling
        /// Init again does not stack subscriptions.
        /// </summary>
        public void Init()
        {
            InitMapping();
            InitPropertyChanged();
        }

        public override void OnChildAppearing()
        {
            // Appelle explicitement la méthode de base
            base.OnAppearing();
            // The page-launched event is sent after the base appearing logic has run.
            SendPageEvent();
        }

        /// <summary>
        /// Each entry pairs a statement with its yes handler, its no handler, its edit handler and
        /// the page key that TriggerDetailOrWarning navigates to. The collection initializer calls
        /// Add, so two entries with the same statement object would throw ArgumentException.
        /// Several statements share a page key: InternshipPeriod and SickLeave share the
        /// time-period page, and Disability, Retirement and MaternityLeave share the date page. The
        /// statement is passed as the navigation parameter, which tells the shared page which one
        /// to edit. LookingForAJob has the yes and no roles swapped: no opens the detail page and
        /// yes clears the answer. Training has no edit handler and no page key, and both of its
        /// handlers ignore the question argument.
        /// </summary>
        private void InitMapping()
        {
            _questionToProperties = new Dictionary<IStatusStatement, StatusUpdateQuestionsStatementProperties>
            {
                {CurrentDeclaration.Training, new StatusUpdateQuestionsStatementProperties(
                        (question, callBack) => TriggerTrainingQuestion(callBack, true),
                        (question, callBack) => TriggerTrainingQuestion(callBack, false), null, null) },

                { CurrentDeclaration.WorkedPeriodically, new StatusUpdateQuestionsStatementProperties(
                        TriggerDetailOrWarning,
                        TriggerClearFieldOrNothing,
                        TriggerDetailOrWarning,
                        "StatusUpdateISWorkedListDetailPage") },

                { CurrentDeclaration.Worked, new StatusUpdateQuestionsStatementProperties(
                        TriggerDetailOrWarning,
                        TriggerClearFieldOrNothing,
                        TriggerDetailOrWarning,
                        "StatusUpdateWorkDetailPage") },

                { CurrentDeclaration.InternshipPeriod, new StatusUpdateQuestionsStatementProperties(
                        TriggerDetailOrWarning,
                        TriggerClearFieldOrNothing,
                        TriggerDetailOrWarning,
                        "StatusUpdateTimePeriodDetailPage") },

                { CurrentDeclaration.SickLeave, new StatusUpdateQuestionsStatementProperties(
                        TriggerDetailOrWarning,
                        TriggerClearFieldOrNothing,
                        TriggerDetailOrWarning,
                        "StatusUpdateTimePeriodDetailPage") },

                { CurrentDeclaration.Disability, new StatusUpdateQuestionsStatementProperties(
                        TriggerDetailOrWarning,
                        TriggerClearFieldOrNothing,
                        TriggerDetailOrWarning,
                        "StatusUpdateDateDetailPage") },

                { CurrentDeclaration.Retirement, new StatusUpdateQuestionsStatementProperties(
                        TriggerDetailOrWarning,
                        TriggerClearFieldOrNothing,
                        TriggerDetailOrWarning,
                        "StatusUpdateDateDetailPage") },

                { CurrentDeclaration.MaternityLeave, new StatusUpdateQuestionsStatementProperties(
                        TriggerDetailOrWarning,
                        TriggerClearFieldOrNothing,
                        TriggerDetailOrWarning,
                        "StatusUpdateDateDetailPage")},

                { CurrentDeclaration.LookingForAJob, new StatusUpdateQuestionsStatementProperties(
                        TriggerClearFieldOrNothing,
                        TriggerDetailOrWarning,
                        TriggerDetailOrWarning,
                        "StatusUpdateDateAndReasonDetailPage") }
            };

        }
        #endregion

        #region Commands

        /// <summary>
        /// Can-execute requires a parameter, an initialized map and a map entry for the question.
        /// The execute delegate therefore indexes the map directly. The parameter's CallBack
        /// reaches the handler as checkDelegate.
        /// </summary>
        public ExclusiveCommand<StatusUpdateQuestionCommandParameter> YesCommand => _yesCommand ?? (_yesCommand =
            new ExclusiveCommand<StatusUpdateQuestionCommandParameter>(async (StatusUpdateQuestionCommandParameter parameter) =>
            {
                // Worked example: yes on Worked runs TriggerDetailOrWarning, which invokes the
                // callback and then opens StatusUpdateWorkDetailPage with the Worked statement.
                // Yes on Training refreshes the job-search question and resets it.
                await _questionToProperties[parameter.Question].YesTask(parameter.Question, parameter.CallBack);
            },
            (StatusUpdateQuestionCommandParameter parameter) =>
            {
                return parameter != null && _questionToProperties != null && _questionToProperties.ContainsKey(parameter.Question);
            }));

        public ExclusiveCommand<StatusUpdateQuestionCommandParameter> NoCommand => _noCommand ?? (_noCommand =
            new ExclusiveCommand<StatusUpdateQuestionCommandParameter>(async (StatusUpdateQuestionCommandParameter parameter) =>
            {
                // No on LookingForAJob opens its detail page. No on Training refreshes without
                // resetting. Every other question goes through TriggerClearFieldOrNothing.
                await _questionToProperties[parameter.Question]?.NoTask(parameter.Question, parameter.CallBack);
            }, 

            (StatusUpdateQuestionCommandParameter parameter) =>
            {
                return parameter != null && _questionToProperties != null && _questionToProperties.ContainsKey(parameter.Question);
            }));

        /// <summary>
        /// Uses the same can-execute rule as YesCommand and NoCommand.
        /// </summary>
        public ExclusiveCommand<StatusUpdateQuestionCommandParameter> EditCommand => _editCommand ?? (_editCommand =
            new ExclusiveCommand<StatusUpdateQuestionCommandParameter>(async (StatusUpdateQuestionCommandParameter parameter) =>
            {
                // For every mapped question except Training, edit uses TriggerDetailOrWarning,
                // which reopens the question's detail page with its current data.
                await _questionToProperties[parameter.Question].EditTask(parameter.Question, parameter.CallBack);
            },
            (StatusUpdateQuestionCommandParameter parameter) =>
            {
                return parameter != null && _questionToProperties != null && _questionToProperties.ContainsKey(parameter.Question);
            }));

        /// <summary>
        /// This page reports itself as step 2 of the flow to the base class.
        /// </summary>
        public override int CurrentStep => 2;

        /// <summary>
        /// This flow is the one with events (its validator provider keeps only the events validator).
        /// </summary>
        public bool IsWithEvents => true;

        public override String Title => AppResources.StatusUpdateTitle;

        private void SendPageEvent()
        {
            // Sends the launch event with this view model, so the tracker can read its state.
            _tracker.PageLaunched(this);
        }


        /// <summary>
        /// A login change can replace the current user, so every property read from the user is
        /// re-raised: gender, the showbiz-worker flag and the expiry date. This is in addition to
        /// whatever the base raises.
        /// </summary>
        protected override void UpdateScreenAfterLoginChanged()
        {
            base.UpdateScreenAfterLoginChanged();
            RaisePropertyChanged(() => IsAFemale);
            RaisePropertyChanged(() => IsPeriodicShowbizWorker);
            RaisePropertyChanged(() => ExpiryDate);
        }

        /// <summary>
        /// A user-info change only affects the two flags read from UserInfo. ExpiryDate comes from
        /// StatusInfo and is left alone.
        /// </summary>
        protected override void UpdateScreenAfterUserInfoChanged()
        {
            base.UpdateScreenAfterUserInfoChanged();
            RaisePropertyChanged(() => IsAFemale);
            RaisePropertyChanged(() => IsPeriodicShowbizWorker);
        }

        /// <summary>
        /// Only ExpiryDate depends on the status info.
        /// </summary>
        protected override void UpdateScreenAfterStatusInfoChanged()
        {
            base.UpdateScreenAfterStatusInfoChanged();
            RaisePropertyChanged(() => ExpiryDate);
        }

        /// <summary>
        /// The handlers are removed after the base cleanup. While subscribed, the declaration
        /// statements hold delegates that keep this view model reachable from them.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            ClearPropertyChanged();
        }

        /// <summary>
        /// Falls back to new DateTime(), which is DateTime.MinValue, when there is no current user
        /// or no status info. Callers cannot tell this case from a real date without checking for
        /// that value.
        /// </summary>
        public DateTime ExpiryDate
        {
            get
            {
                return Session.CurrentUser != null && Session.CurrentUser.StatusInfo != null
                    ? Session.CurrentUser.StatusInfo.ExpiryDate
                    : new DateTime();
            }
        }

        /// <summary>
        /// Delegates to Abort, so the command and a direct call show the same confirmation and
        /// tracking.
        /// </summary>
        public ExclusiveCommand AbortCommand =>
            _abortCommand ?? (_abortCommand = new ExclusiveCommand(async () =>
            {
                await Abort();
            }));

        /// <summary>
        /// Passes isBack true, so the back-popup tracker events are used. On confirmation the
        /// declaration state is restored and only one page is popped.
        /// </summary>
        public override async Task GoBack()
        {
            await ConfirmBeforeGoBackOrAbort(async () => {
                // The restore runs before navigation, so the previous page sees the declaration as
                // it was before the restore point.
                CurrentDeclaration.RestoreState();
                await NavigationService.GoBack(true);
            }, true);
        }

        /// <summary>
        /// Uses the cancel-popup tracker events and, on confirmation, restores the declaration and
        /// returns to the root page instead of the previous one.
        /// </summary>
        public async Task Abort()
        {
            await ConfirmBeforeGoBackOrAbort(async () => {
                CurrentDeclaration.RestoreState();
                await NavigationService.GoBackToRoot(true);
            });
        }

        /// <summary>
        /// Order of events: a shown event is tracked, the stop-process dialog is awaited, then a
        /// confirmed or canceled event is tracked. The callback runs only after a confirmation.
        /// isBack picks the back or cancel family of tracker calls; it defaults to false, the abort
        /// path.
        /// </summary>
        private async Task ConfirmBeforeGoBackOrAbort(Func<Task> callBack, bool isBack = false)
        {

            if (isBack)
            {
                _tracker.BackPopupShowed(this);
            }
            else
            {
                _tracker.CancelPopupShowed(this);
            }


            // A true result is treated as the OK button. Any other answer leaves the page and the
            // declaration untouched.
            bool result = await DialogManager.ShowMessageAsync(AppResources.PopupStatusUpdateStopProcessMessage,
                AppResources.PopupStatusUpdateStopProcessTitle,
                AppResources.PopupStatusUpdateStopProcessOkButton,
                AppResources.PopupStatusUpdateStopProcessCancelButton);

            if (result)
            {
                if (isBack)
                {
                    _tracker.BackPopupConfirmed(this);
                }
                else
                {
                    _tracker.CancelPopupConfirmed(this);
                }
                // The confirmed event is tracked before the callback is awaited, so it is recorded
                // even if the restore or navigation that follows throws.
                await callBack();

            }
            else
            {
                if (isBack)
                {
                    _tracker.BackPopupCanceled(this);
                }
                else
                {
                    _tracker.CancelPopupCanceled(this);
                }
            }
        }

        /// <summary>
        /// Validation runs on each tap with the validator returned at that moment. On success the
        /// next-page event is tracked and the summary page opens. On failure the missing-answer
        /// popup is shown and the page stays.
        /// </summary>
        public ExclusiveCommand StatusUpdateCommand => _statusUpdateCommand ?? (_statusUpdateCommand =
            new ExclusiveCommand(async () =>
            {
                if (_declarationValidatorProvider.GetDeclarationValidator().Validate())
                {
                    _tracker.GoToNextPage(this);
                    await NavigationService.NavigateTo("StatusUpdateSummaryPage", true);
                }
                else
                {
                    DisplayWarningPopup();
                }
            }));

        #endregion

        #region Private Methods

        /// <summary>
        /// Affichage du popup d'avertissement
        /// </summary>
        private void DisplayWarningPopup()
        {
            // Uses the synchronous ShowMessage with a single OK button, so nothing waits for the
            // popup to close.
            DialogManager.ShowMessage(AppResources.PopupStatusUpdateMissingAnswerMessage, AppResources.PopupStatusUpdateMissingAnswerTitle,
                AppResources.PopupStatusUpdateMissingAnswerOkButton);
        }


        /// <summary>
        /// A modified question needs confirmation before its data is dropped. Confirming invokes
        /// the callback and then LoadDefaultValues, while canceling does neither. An unmodified
        /// question only invokes the callback. Example: the user entered hours on Worked, then taps
        /// no; the clear-field popup appears, and OK resets the Worked statement to its defaults.
        /// </summary>
        private async Task TriggerClearFieldOrNothing(IStatusStatement question, Action checkDelegate)
        {
            if (question.IsModified)
            {
                bool result = await DialogManager.ShowMessageAsync(AppResources.PopupStatusUpdateClearFieldMessage,
                    AppResources.PopupStatusUpdateClearFieldTitle,
                    AppResources.PopupStatusUpdateClearFieldOkButton,
                    AppResources.PopupStatusUpdateClearFieldCancelButton);

                if (result)
                {
                    // The callback runs before the defaults are loaded.
                    checkDelegate?.Invoke();
                    question.LoadDefaultValues();
                }
            }
            else
            {
                checkDelegate?.Invoke();
            }

        }


        private async Task TriggerDetailOrWarning(IStatusStatement question, Action checkDelegate)
        {
            // Returns quietly, without invoking the callback, for a statement absent from the map.
            // That case cannot arise through the commands, whose can-execute already requires the
            // key.
            if (!_questionToProperties.ContainsKey(question))
            {
                return;
            }

            string pageKey = _questionToProperties[question].PageKey;

            // The callback runs before navigation starts, so its effect is already in place when
            // the detail page appears.
            checkDelegate?.Invoke();
            // The statement is passed as the navigation parameter so the shared detail pages know
            // which question to edit.
            await NavigationService.NavigateTo(pageKey, true, false, question);

        }

        /// <summary>
        /// Runs synchronously and returns a completed task so it fits the asynchronous handler
        /// signature. Yes on Training passes resetLookingForAJob true and no passes false.
        /// </summary>
        private Task TriggerTrainingQuestion(Action checkDelegate, bool resetLookingForAJob)
        {
            if (checkDelegate != null)
            {
                // Invoked before the visibility is re-raised, so the view re-reads it after any
                // change the callback makes.
                checkDelegate();
            }

            // Mise à jour de la ligne 4
            RaisePropertyChanged(() => ShowLookingForAJobQuestion);

            if (resetLookingForAJob)
            {
                // The job-search data is reset first and its answer set to NOT_ANSWERED after, so
                // the question shows as unanswered once the defaults are loaded.
                CurrentDeclaration.LookingForAJob.LoadDefaultValues();
                CurrentDeclaration.LookingForAJob.Answer = AnswerState.NOT_ANSWERED;
            }

            return Task.FromResult(0);
        }


        #endregion
        #region OnPropertyChanged

        /// <summary>
        /// Intialisation des écouteurs devénements des proprietes
        /// </summary>
        public void InitPropertyChanged()
        {
            // Clearing first keeps each handler attached at most once. In C#, removing a handler
            // that was never added has no effect.
            ClearPropertyChanged();

            // travail INDIFFERENT OU INTERROMPU ?
            CurrentDeclaration.WorkedPeriodically.PropertyChanged += WorkedPeriodicallyPropertyChanged;
            // Unlike the other questions, WorkedPeriodically's DeclarationEvent is a collection of
            // periods, so it is watched through CollectionChanged instead of PropertyChanged.
            CurrentDeclaration.WorkedPeriodically.DeclarationEvent.CollectionChanged += WorkedPeriodicallyDeclarationEventCollectionChanged;

            // formation
            CurrentDeclaration.Training.PropertyChanged += TrainingPropertyChanged;

            // travail
            CurrentDeclaration.Worked.PropertyChanged += WorkedPropertyChanged;
            // For the single-event questions, only the event's IsModified change is acted on, in
            // the matching handler below. Training has no declaration-event subscription.
            CurrentDeclaration.Worked.DeclarationEvent.PropertyChanged += WorkedDeclarationEventPropertyChanged;

            // stage
            CurrentDeclaration.InternshipPeriod.PropertyChanged += InternshipPeriodPropertyChanged;
            // Internship summary texts are refreshed through this subscription.
            CurrentDeclaration.InternshipPeriod.DeclarationEvent.PropertyChanged += InternshipPeriodDeclarationEventPropertyChanged;

            // maladi
            CurrentDeclaration.SickLeave.PropertyChanged += SickLeavePropertyChanged;
            // Sick-leave summary texts are refreshed through this subscription.
            CurrentDeclaration.SickLeave.DeclarationEvent.PropertyChanged += SickLeaveDeclarationEventPropertyChanged;

            // retraite
            CurrentDeclaration.Retirement.PropertyChanged += RetirementPropertyChanged;
            // Retirement summary texts are refreshed through this subscription.
            CurrentDeclaration.Retirement.DeclarationEvent.PropertyChanged += RetirementDeclarationEventPropertyChanged;

            // maladi professionnel
            CurrentDeclaration.Disability.PropertyChanged += DisabilityPropertyChanged;
            // Disability summary texts are refreshed through this subscription.
            CurrentDeclaration.Disability.DeclarationEvent.PropertyChanged += DisabilityDeclarationEventPropertyChanged;

            // conge maternité
            CurrentDeclaration.MaternityLeave.PropertyChanged += MaternityLeavePropertyChanged;
            // Maternity-leave summary texts are refreshed through this subscription.
            CurrentDeclaration.MaternityLeave.DeclarationEvent.PropertyChanged += MaternityLeaveDeclarationEventPropertyChanged;

            // recherche d'emploi
            CurrentDeclaration.LookingForAJob.PropertyChanged += LookingForAJobPropertyChanged;
            // Job-search summary texts are refreshed through this subscription.
            CurrentDeclaration.LookingForAJob.DeclarationEvent.PropertyChanged += LookingForAJobDeclarationEventPropertyChanged;

        }

        /// <summary>
        /// Nettoyage des events sur les champs utilisés
        /// </summary>
        public void ClearPropertyChanged()
        {
            // travail INDIFFERENT OU INTERROMPU ?
            CurrentDeclaration.WorkedPeriodically.PropertyChanged -= WorkedPeriodicallyPropertyChanged;
            // Each removal here mirrors an addition in InitPropertyChanged against the same
            // CurrentDeclaration objects. A handler added there without a matching removal here
            // stays attached after Cleanup.
            CurrentDeclaration.WorkedPeriodically.DeclarationEvent.CollectionChanged -= WorkedPeriodicallyDeclarationEventCollectionChanged;

            // formation
            CurrentDeclaration.Training.PropertyChanged -= TrainingPropertyChanged;

            // travail
            CurrentDeclaration.Worked.PropertyChanged -= WorkedPropertyChanged;
            // Worked event removal, paired with its subscription.
            CurrentDeclaration.Worked.DeclarationEvent.PropertyChanged -= WorkedDeclarationEventPropertyChanged;

            // stage
            CurrentDeclaration.InternshipPeriod.PropertyChanged -= InternshipPeriodPropertyChanged;
            // Internship event removal, paired with its subscription.
            CurrentDeclaration.InternshipPeriod.DeclarationEvent.PropertyChanged -= InternshipPeriodDeclarationEventPropertyChanged;

            // maladi
            CurrentDeclaration.SickLeave.PropertyChanged -= SickLeavePropertyChanged;
            // Sick-leave event removal, paired with its subscription.
            CurrentDeclaration.SickLeave.DeclarationEvent.PropertyChanged -= SickLeaveDeclarationEventPropertyChanged;

            // retraite
            CurrentDeclaration.Retirement.PropertyChanged -= RetirementPropertyChanged;
            // Retirement event removal, paired with its subscription.
            CurrentDeclaration.Retirement.DeclarationEvent.PropertyChanged -= RetirementDeclarationEventPropertyChanged;

            // maladi professionnel
            CurrentDeclaration.Disability.PropertyChanged -= DisabilityPropertyChanged;
            // Disability event removal, paired with its subscription.
            CurrentDeclaration.Disability.DeclarationEvent.PropertyChanged -= DisabilityDeclarationEventPropertyChanged;

            // conge maternité
            CurrentDeclaration.MaternityLeave.PropertyChanged -= MaternityLeavePropertyChanged;
            // Maternity-leave event removal, paired with its subscription.
            CurrentDeclaration.MaternityLeave.DeclarationEvent.PropertyChanged -= MaternityLeaveDeclarationEventPropertyChanged;

            // recherche d'emploi
            CurrentDeclaration.LookingForAJob.PropertyChanged -= LookingForAJobPropertyChanged;
            // Job-search event removal, paired with its subscription.
            CurrentDeclaration.LookingForAJob.DeclarationEvent.PropertyChanged -= LookingForAJobDeclarationEventPropertyChanged;

        }

        /// <summary>
        /// gestion de l'event PropertyChanged de Worked Periodically
        /// </summary>
        private void WorkedPeriodicallyPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only an Answer change is forwarded. Every other property name raised by the
            // statement is ignored.
            if (e.PropertyName == nameof(IStatusStatement.Answer))
            {
                RaisePropertyChanged(() => WorkedPeriodicallyAnswer);
            }
        }

        /// <summary>
        /// Every add, remove or reset of periods changes the count shown in the summary.
        /// NbWorkedPeriod and the accessibility text are re-raised here as well.
        /// </summary>
        private void WorkedPeriodicallyDeclarationEventCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(() => WorkedPeriodicallyDeclarationText);
            RaisePropertyChanged(() => WorkedPeriodicallyDeclarationAccessibilityText);
            RaisePropertyChanged(() => NbWorkedPeriod);
        }

        /// <summary>
        /// gestion de l'event PropertyChanged de Training
        /// </summary>
        private void TrainingPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IStatusStatement.Answer))
            {
                // Keeps the bound training answer in step when the statement changes it outside
                // this view model's setter.
                RaisePropertyChanged(() => TrainingAnswer);
            }
        }



        /// <summary>
        /// gestion de l'event PropertyChanged de Worked
        /// </summary>
        private void WorkedPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IStatusStatement.Answer))
            {
                // Forwards the Worked statement's answer change to the view.
                RaisePropertyChanged(() => WorkedAnswer);
            }
        }


        /// <summary>
        /// gestion de l'event PropertyChanged de WorkedDeclarationEvent
        /// </summary>
        private void WorkedDeclarationEventPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The summary texts are refreshed only when IsModified itself is reported as changed.
            // The texts stay empty until the event counts as modified.
            if (e.PropertyName == FormModelBase.PROPERTY_NAME_IS_MODIFIED)
            {
                // The plain and accessible texts are both raised because they come from the same
                // builder.
                RaisePropertyChanged(() => WorkedDeclarationText);
                RaisePropertyChanged(() => WorkedDeclarationAccessibilityText);
            }
        }

        /// <summary>
        /// gestion de l'event PropertyChanged de InternshipPeriod
        /// </summary>
        private void InternshipPeriodPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IStatusStatement.Answer))
            {
                // Forwards the internship answer change to the view.
                RaisePropertyChanged(() => InternshipPeriodAnswer);
            }
        }

        /// <summary>
        /// gestion de l'event PropertyChanged de InternshipPeriodDeclarationEvent
        /// </summary>
        private void InternshipPeriodDeclarationEventPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Raised only for IsModified changes of the internship event.
            if (e.PropertyName == FormModelBase.PROPERTY_NAME_IS_MODIFIED)
            {
                RaisePropertyChanged(() => InternshipPeriodDeclarationText);
                RaisePropertyChanged(() => InternshipPeriodDeclarationAccessibilityText);
            }
        }


        /// <summary>
        /// gestion de l'event PropertyChanged de SickLeave
        /// </summary>
        private void SickLeavePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Forwards the sick-leave answer change to the view.
            if (e.PropertyName == nameof(IStatusStatement.Answer))
            {
                RaisePropertyChanged(() => SickLeaveAnswer);
            }
        }

        /// <summary>
        /// gestion de l'event PropertyChanged de SickLeaveDeclarationEvent
        /// </summary>
        private void SickLeaveDeclarationEventPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Raised only for IsModified changes of the sick-leave event.
            if (e.PropertyName == FormModelBase.PROPERTY_NAME_IS_MODIFIED)
            {
                RaisePropertyChanged(() => SickLeaveDeclarationText);
                RaisePropertyChanged(() => SickLeaveDeclarationAccessibilityText);
            }
        }


        /// <summary>
        /// gestion de l'event PropertyChanged de Retirement
        /// </summary>
        private void RetirementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Forwards the retirement answer change to the view.
            if (e.PropertyName == nameof(IStatusStatement.Answer))
            {
                RaisePropertyChanged(() => RetirementAnswer);
            }
        }


        /// <summary>
        /// gestion de l'event PropertyChanged de RetirementDeclarationEvent
        /// </summary>
        private void RetirementDeclarationEventPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Raised only for IsModified changes of the retirement event.
            if (e.PropertyName == FormModelBase.PROPERTY_NAME_IS_MODIFIED)
            {
                RaisePropertyChanged(() => RetirementDeclarationText);
                RaisePropertyChanged(() => RetirementDeclarationAccessibilityText);
            }
        }

        /// <summary>
        /// gestion de l'event PropertyChanged de Disability
        /// </summary>
        private void DisabilityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Forwards the disability answer change to the view.
            if (e.PropertyName == nameof(IStatusStatement.Answer))
            {
                RaisePropertyChanged(() => DisabilityAnswer);
            }
        }

        /// <summary>
        /// gestion de l'event PropertyChanged de DisabilityDeclarationEvent
        /// </summary>
        private void DisabilityDeclarationEventPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Raised only for IsModified changes of the disability event.
            if (e.PropertyName == FormModelBase.PROPERTY_NAME_IS_MODIFIED)
            {
                RaisePropertyChanged(() => DisabilityDeclarationText);
                RaisePropertyChanged(() => DisabilityDeclarationAccessibilityText);
            }
        }

        /// <summary>
        /// gestion de l'event PropertyChanged de MaternityLeave
        /// </summary>
        private void MaternityLeavePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Forwards the maternity-leave answer change to the view.
            if (e.PropertyName == nameof(IStatusStatement.Answer))
            {
                RaisePropertyChanged(() => MaternityLeaveAnswer);
            }
        }

        /// <summary>
        /// gestion de l'event PropertyChanged de MaternityLeaveDeclarationEvent
        /// </summary>
        private void MaternityLeaveDeclarationEventPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Raised only for IsModified changes of the maternity-leave event.
            if (e.PropertyName == FormModelBase.PROPERTY_NAME_IS_MODIFIED)
            {
                RaisePropertyChanged(() => MaternityLeaveDeclarationText);
                RaisePropertyChanged(() => MaternityLeaveDeclarationAccessibilityText);
            }
        }

        /// <summary>
        /// gestion de l'event PropertyChanged de LookingForAJob
        /// </summary>
        private void LookingForAJobPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Also fires when TriggerTrainingQuestion sets the job-search answer to NOT_ANSWERED,
            // as long as the statement reports that change.
            if (e.PropertyName == nameof(IStatusStatement.Answer))
            {
                RaisePropertyChanged(() => LookingForAJobAnswer);
            }
        }

        /// <summary>
        /// gestion de l'event PropertyChanged de LookingForAJobDeclarationEvent
        /// </summary>
        private void LookingForAJobDeclarationEventPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Raised only for IsModified changes of the job-search event.
            if (e.PropertyName == FormModelBase.PROPERTY_NAME_IS_MODIFIED)
            {
                RaisePropertyChanged(() => LookingForAJobDeclarationText);
                RaisePropertyChanged(() => LookingForAJobDeclarationAccessibilityText);
            }
        }


        #endregion

        #region Data
        /// <summary>
        /// Permet de savoir si la question "Recherche d'emploi" est a afficher
        /// </summary>
        public bool ShowLookingForAJobQuestion =>
            _declarationValidatorProvider.GetDeclarationValidator().MustDeclare(CurrentDeclaration.LookingForAJob);  

        /// <summary>
        /// Permet de savoir si la question "Période de stage" est a afficher
        /// </summary>
        public bool ShowInternshipPeriodQuestion =>
            _declarationValidatorProvider.GetDeclarationValidator().MustDeclare(CurrentDeclaration.InternshipPeriod); 

        /// <summary>
        /// Permet de savoir si l'utilisateur est une femme
        /// </summary>
        public Boolean IsAFemale => Session != null && Session.CurrentUser != null && Session.CurrentUser.UserInfo != null
            && Session.CurrentUser.UserInfo.IsAFemale();

        /// <summary>
        /// Permet de savoir si l'utilisateur est un artiste intermittent
        /// </summary>
        public Boolean IsPeriodicShowbizWorker => Session != null && Session.CurrentUser != null && Session.CurrentUser.UserInfo != null
            && Session.CurrentUser.UserInfo.IsPeriodicShowbizWorker;

        /// <summary>
        /// réponse à la question de la déclaration de formation
        /// </summary>
        public AnswerState TrainingAnswer
        {
            // Reads straight from the statement, so the value always reflects the current
            // declaration.
            get => CurrentDeclaration.Training.Answer;
            set
            {
                // If the statement reports its own Answer change, TrainingPropertyChanged raises
                // this property again, so the view may be notified twice for one set.
                CurrentDeclaration.Training.Answer = value;
                RaisePropertyChanged(() => TrainingAnswer);
            }
        }


        /// <summary>
        /// réponse à la question de la déclaration de travail INTERROMPU ou INDIFFERENT
        /// </summary>
        public AnswerState WorkedPeriodicallyAnswer
        {
            // The getter and setter pass straight through to the WorkedPeriodically statement.
            get => CurrentDeclaration.WorkedPeriodically.Answer;
            set
            {
                // The answer is written to the statement before the notification, so bound views
                // read the new value.
                CurrentDeclaration.WorkedPeriodically.Answer = value;
                RaisePropertyChanged(() => WorkedPeriodicallyAnswer);
            }
        }

        /// <summary>
        /// réponse à la question de la déclaration de travail
        /// </summary>
        public AnswerState WorkedAnswer
        {
            // The getter and setter pass straight through to the Worked statement.
            get => CurrentDeclaration.Worked.Answer;
            set
            {
                // The answer is written to the statement before the notification.
                CurrentDeclaration.Worked.Answer = value;
                RaisePropertyChanged(() => WorkedAnswer);
            }
        }


        /// <summary>
        /// Reponse de la question sur la deduction des jours en stage (expliquée par le popup de la ligne 3)
        /// </summary>
        public AnswerState InternshipPeriodAnswer
        {
            // The getter and setter pass straight through to the InternshipPeriod statement.
            get => CurrentDeclaration.InternshipPeriod.Answer;
            set
            {
                CurrentDeclaration.InternshipPeriod.Answer = value;
                RaisePropertyChanged(() => InternshipPeriodAnswer);
            }
        }


        /// <summary>
        /// Reponse de la question déclarant un arrêt de maladie
        /// </summary>
        public AnswerState SickLeaveAnswer
        {
            // The getter and setter pass straight through to the SickLeave statement.
            get => CurrentDeclaration.SickLeave.Answer;
            set
            {
                CurrentDeclaration.SickLeave.Answer = value;
                RaisePropertyChanged(() => SickLeaveAnswer);
            }
        }

        /// <summary>
        /// Reponse de la question deéclarant une maladie professionnelle
        /// </summary>
        public AnswerState DisabilityAnswer
        {
            // The getter and setter pass straight through to the Disability statement.
            get => CurrentDeclaration.Disability.Answer;
            set
            {
                CurrentDeclaration.Disability.Answer = value;
                RaisePropertyChanged(() => DisabilityAnswer);
            }
        }

        /// <summary>
        /// Reponse de la question déclarant une entrée en retraite
        /// </summary>
        public AnswerState RetirementAnswer
        {
            // The getter and setter pass straight through to the Retirement statement.
            get => CurrentDeclaration.Retirement.Answer;
            set
            {
                CurrentDeclaration.Retirement.Answer = value;
                RaisePropertyChanged(() => RetirementAnswer);
            }
        }

        /// <summary>
        /// Reponse de la question déclarant un congé maternité
        /// </summary>
        public AnswerState MaternityLeaveAnswer
        {
            // The getter and setter pass straight through to the MaternityLeave statement.
            get => CurrentDeclaration.MaternityLeave.Answer;
            set
            {
                CurrentDeclaration.MaternityLeave.Answer = value;
                RaisePropertyChanged(() => MaternityLeaveAnswer);
            }
        }

        /// <summary>
        /// Réponse de la question déclarant une entrée en recherche d'emploi
        /// </summary>
        public AnswerState LookingForAJobAnswer
        {
            // The getter and setter pass straight through to the LookingForAJob statement.
            get => CurrentDeclaration.LookingForAJob.Answer;
            set
            {
                CurrentDeclaration.LookingForAJob.Answer = value;
                RaisePropertyChanged(() => LookingForAJobAnswer);
            }
        }


        /// <summary>
        /// Permet de récuperer le label de la déclaration travail INTERROMPU ou INDIFFERENT
        /// </summary>
        public string WorkedPeriodicallyDeclarationText
        {
            get
            {
                // Rebuilt on every read, so it always reflects the current period count.
                return BuildWorkedPeriodicallyDeclarationText(false);
            }
        }

        /// <summary>
        /// Permet de récuperer le message accessible de la déclaration travail INTERROMPU ou INDIFFERENT
        /// </summary>
        public string WorkedPeriodicallyDeclarationAccessibilityText
        {
            get
            {
                // The accessible variant goes through the same builder with the accessibility flag
                // set.
                return BuildWorkedPeriodicallyDeclarationText(true);
            }
        }

        /// <summary>
        /// Construit un message en fonction de la déclaration des périodes interrompues ou indifférentes
        /// </summary>
        private string BuildWorkedPeriodicallyDeclarationText(bool withAccessibility = false)
        {
            // The declaration is read once into a local, so every check and value in this build
            // comes from the same declaration object.
            IUserStatusDeclaration userStatusDeclaration = CurrentDeclaration;

            // The text is empty when any link from the declaration to its period collection is
            // null, or when the collection is not marked modified.
            if (userStatusDeclaration == null || userStatusDeclaration.WorkedPeriodically == null ||
                userStatusDeclaration.WorkedPeriodically.DeclarationEvent == null ||
                !userStatusDeclaration.WorkedPeriodically.DeclarationEvent.IsModified)
            {
                return string.Empty;
            }

            string declaration;
            if(withAccessibility)
            {
                // The accessible path converts the label key before formatting and the finished
                // message after it. Both steps are needed for the accessible text.
                declaration = AppResources.StatusUpdateWorkedPeriodicalyDeclarationLabel.FormatKeyForAccessible();
            } 
            else
            {
                declaration = AppResources.StatusUpdateWorkedPeriodicalyDeclarationLabel;
            }

            // The period count is the only argument. Example: three periods give the periodic-work
            // label with "3" inserted.
            string message = ParameterizedStringFormater.Format(declaration,
                    userStatusDeclaration.WorkedPeriodically.DeclarationEvent.Count.ToString());

            return withAccessibility ? message.FormatAccessible() : message;

        }

        /// <summary>
        /// Resolved through the declaration model on every access. The mapping and subscriptions,
        /// by contrast, are bound to the statements present when Init ran.
        /// </summary>
        public IUserStatusDeclaration CurrentDeclaration { get => UserStatusDeclarationManager.CurrentDeclaration; }

        public int NbWorkedPeriod {
            get {
                IUserStatusDeclaration userStatusDeclaration = CurrentDeclaration;
                // Returns 0 when the declaration, the statement or its period collection is null.
                // Otherwise it returns the number of periods, for example 2 after two periods are
                // added.
                return userStatusDeclaration?.WorkedPeriodically?.DeclarationEvent == null
                        ? 0 : userStatusDeclaration.WorkedPeriodically.DeclarationEvent.Count;
                }
        }

        /// <summary>
        /// Permet de récuperer le message de la déclaration travail
        /// </summary>
        public string WorkedDeclarationText
        {
            get
            {
                // Rebuilt on every read from the Worked declaration event.
                return BuildWorkedDeclarationText(false);
            }
        }

        /// <summary>
        /// Permet de récuperer le message accessible de la déclaration travail
        /// </summary>
        public string WorkedDeclarationAccessibilityText
        {
            get
            {
                return BuildWorkedDeclarationText(true);
            }
        }

        /// <summary>
        /// Construit un message en fonction de la déclaration travail
        /// </summary>
        private string BuildWorkedDeclarationText(bool withAccessibility = false)
        {
            // Holds one declaration reference for the whole build.
            IUserStatusDeclaration userStatusDeclaration = CurrentDeclaration;


            // Hours and salary must both be non-null and the event modified; otherwise the text is
            // empty. An empty salary value is still accepted here and picks the shorter label
            // below.
            if (userStatusDeclaration == null || userStatusDeclaration.Worked == null ||
                userStatusDeclaration.Worked.DeclarationEvent == null || 
                userStatusDeclaration.Worked.DeclarationEvent.WorkedHours == null ||
                userStatusDeclaration.Worked.DeclarationEvent.Salary == null ||
                !userStatusDeclaration.Worked.DeclarationEvent.IsModified)
            {
                return string.Empty;
            }

            // An empty salary selects the label with hours only. A non-empty salary selects the
            // label with hours and salary.
            if (string.IsNullOrEmpty(userStatusDeclaration.Worked.DeclarationEvent.Salary.Value))
            {
                string declaration;
                if(withAccessibility)
                {
                    declaration = AppResources.StatusUpdateWorkedDeclarationWithoutSalaryLabel.FormatKeyForAccessible();
                }
                else
                {
                    declaration = AppResources.StatusUpdateWorkedDeclarationWithoutSalaryLabel;
                }
                // The hours value passes through TrimLeadingZeroes and is the only argument.
                string message = ParameterizedStringFormater.Format(declaration,
                            userStatusDeclaration.Worked.DeclarationEvent.WorkedHours.Value.TrimLeadingZeroes());
                return withAccessibility ? message.FormatAccessible() : message;
            }
            else
            {
                string declaration;
                if(withAccessibility)
                {
                    declaration = AppResources.StatusUpdateWorkedDeclarationWithSalaryLabel.FormatKeyForAccessible();
                } 
                else
                {
                    declaration = AppResources.StatusUpdateWorkedDeclarationWithSalaryLabel;
                }
                // Hours come first and salary second. Both pass through TrimLeadingZeroes.
                string message = ParameterizedStringFormater.Format(declaration ,
                            userStatusDeclaration.Worked.DeclarationEvent.WorkedHours.Value.TrimLeadingZeroes(),
                            userStatusDeclaration.Worked.DeclarationEvent.Salary.Value.TrimLeadingZeroes());
                return withAccessibility ? message.FormatAccessible() : message;
            }
        }

        /// <summary>
        /// Permet de récuperer le message de la déclaration période de stage
        /// </summary>
        public string InternshipPeriodDeclarationText
        {
            get
            {
                // Rebuilt on every read from the internship event.
                return BuildInternshipPeriodDeclarationText();
            }
        }

        /// <summary>
        /// Permet de récuperer le message accessible de la déclaration période de stage
        /// </summary>
        public string InternshipPeriodDeclarationAccessibilityText
        {
            get
            {
                return BuildInternshipPeriodDeclarationText(true);
            }
        }

        /// <summary>
        /// Construit un message en fonction de la déclaration période de stage
        /// </summary>
        private string BuildInternshipPeriodDeclarationText(bool withAccessibility = false)
        {
            IUserStatusDeclaration userStatusDeclaration = CurrentDeclaration;

            // Both dates must be present and the event modified; otherwise the text is empty.
            if (userStatusDeclaration == null || userStatusDeclaration.InternshipPeriod == null ||
                userStatusDeclaration.InternshipPeriod.DeclarationEvent == null || 
                userStatusDeclaration.InternshipPeriod.DeclarationEvent.StartDate == null ||
                userStatusDeclaration.InternshipPeriod.DeclarationEvent.EndDate == null ||
                !userStatusDeclaration.InternshipPeriod.DeclarationEvent.IsModified)
            {
                return string.Empty;
            }

            string declaration;
            if(withAccessibility)
            {
                declaration = AppResources.StatusUpdateInternshipPeriodDeclarationLabel.FormatKeyForAccessible();
            } 
            else
            {
                declaration = AppResources.StatusUpdateInternshipPeriodDeclarationLabel;
            }
            
            // Uses string.Format, so the label's {0} receives the start date value and {1} the end
            // date value.
            string message = string.Format(declaration,
                    userStatusDeclaration.InternshipPeriod.DeclarationEvent.StartDate.Value,
                    userStatusDeclaration.InternshipPeriod.DeclarationEvent.EndDate.Value);

            return withAccessibility ? message.FormatAccessible() : message;
        }

        /// <summary>
        /// Permet de récuperer le message de la déclaration maladie
        /// </summary>
        public string SickLeaveDeclarationText
        {
            get
            {
                // Rebuilt on every read from the sick-leave event.
                return BuildSickLeaveDeclarationText(false);
            }
        }

        /// <summary>
        /// Permet de récuperer le message accessible de la déclaration maladie
        /// </summary>
        public string SickLeaveDeclarationAccessibilityText
        {
            get
            {
                return BuildSickLeaveDeclarationText(true);
            }
        }

        /// <summary>
        /// Construit un message en fonction de la déclaration maladie
        /// </summary>
        private string BuildSickLeaveDeclarationText(bool withAccessibility = false)
        {
            IUserStatusDeclaration userStatusDeclaration = CurrentDeclaration;
            // Both dates must be present and the event modified; otherwise the text is empty.
            if (userStatusDeclaration == null || userStatusDeclaration.SickLeave == null || 
                userStatusDeclaration.SickLeave.DeclarationEvent == null ||
                userStatusDeclaration.SickLeave.DeclarationEvent.StartDate == null ||
                userStatusDeclaration.SickLeave.DeclarationEvent.EndDate == null ||
                !userStatusDeclaration.SickLeave.DeclarationEvent.IsModified)
            {
                return string.Empty;
            }

            string declaration;
            if(withAccessibility)
            {
                declaration = AppResources.StatusUpdateSickLeaveDeclarationLabel.FormatKeyForAccessible();
            } 
            else
            {
                declaration = AppResources.StatusUpdateSickLeaveDeclarationLabel;
            }
            // {0} receives the start date value and {1} the end date value.
            string message = string.Format(declaration,
                    userStatusDeclaration.SickLeave.DeclarationEvent.StartDate.Value,
                    userStatusDeclaration.SickLeave.DeclarationEvent.EndDate.Value);
            return withAccessibility ? message.FormatAccessible() : message;
        }

        /// <summary>
        /// Permet de récuperer le message de la déclaration maladie professionnelle
        /// </summary>
        public string DisabilityDeclarationText
        {
            get
            {
                // Rebuilt on every read from the disability event.
                return BuildDisabilityDeclarationText(false);
            }
        }

        /// <summary>
        /// Permet de récuperer le message accessible de la déclaration maladie professionnelle
        /// </summary>
        public string DisabilityDeclarationAccessibilityText
        {
            get
            {
                return BuildDisabilityDeclarationText(true);
            }
        }
        /// <summary>
        /// Construit un message en fonction de la maladie professionnelle
        /// </summary>
        private string BuildDisabilityDeclarationText(bool withAccessibility = false)
        {
            IUserStatusDeclaration userStatusDeclaration = CurrentDeclaration; ;

            // A single date is required, together with the modified flag.
            if (userStatusDeclaration == null || userStatusDeclaration.Disability == null ||
                userStatusDeclaration.Disability.DeclarationEvent == null || 
                userStatusDeclaration.Disability.DeclarationEvent.Date == null ||
                !userStatusDeclaration.Disability.DeclarationEvent.IsModified)
            {
                return string.Empty;
            }

            string declaration;
            if(withAccessibility)
            {
                declaration = AppResources.StatusUpdateDisabilityDeclarationLabel.FormatKeyForAccessible();
            } 
            else
            {
                declaration = AppResources.StatusUpdateDisabilityDeclarationLabel;
            }
            // The date value is the only argument, inserted at {0}.
            string message = String.Format(declaration,
                    userStatusDeclaration.Disability.DeclarationEvent.Date.Value);
            return withAccessibility ? message.FormatAccessible() : message;
        }

        /// <summary>
        /// Permet de récuperer le message de la déclaration retraite
        /// </summary>
        public string RetirementDeclarationText
        {
            get
            {
                // Rebuilt on every read from the retirement event.
                return BuildRetirementDeclarationText(false);
            }
        }

        /// <summary>
        /// Permet de récuperer le message accessible de la déclaration retraite
        /// </summary>
        public string RetirementDeclarationAccessibilityText
        {
            get
            {
                return BuildRetirementDeclarationText(true);
            }
        }

        /// <summary>
        /// Construit un message en fonction de la déclaration retraite
        /// </summary>
        private string BuildRetirementDeclarationText(bool withAccessibility = false)
        {
            IUserStatusDeclaration userStatusDeclaration = CurrentDeclaration;

            // A single date is required, together with the modified flag.
            if (userStatusDeclaration == null || userStatusDeclaration.Retirement == null ||
                userStatusDeclaration.Retirement.DeclarationEvent == null || 
                userStatusDeclaration.Retirement.DeclarationEvent.Date == null ||
                !userStatusDeclaration.Retirement.DeclarationEvent.IsModified)
            {
                return string.Empty;
            }

            string declaration;
            if(withAccessibility)
            {
                declaration = AppResources.StatusUpdateRetirementDeclarationLabel.FormatKeyForAccessible();
            } 
            else
            {
                declaration = AppResources.StatusUpdateRetirementDeclarationLabel;
            }
            // The date value fills the label's {0} placeholder.
            string message = String.Format(declaration, 
                    userStatusDeclaration.Retirement.DeclarationEvent.Date.Value);
            return withAccessibility ? message.FormatAccessible() : message;
        }

        /// <summary>
        /// Permet de récuperer le message de la déclaration congé maternité
        /// </summary>
        public string MaternityLeaveDeclarationText
        {
            get
            {
                // Rebuilt on every read from the maternity-leave event.
                return BuildMaternityLeaveDeclarationText(false);
            }
        }

        /// <summary>
        /// Permet de récuperer le message accessible de la déclaration congé maternité
        /// </summary>
        public string MaternityLeaveDeclarationAccessibilityText
        {
            get
            {
                return BuildMaternityLeaveDeclarationText(true);
            }
        }

        /// <summary>
        /// Construit un message en fonction de la maternité
        /// </summary>
        private string BuildMaternityLeaveDeclarationText(bool withAccessibility = false)
        {
            IUserStatusDeclaration userStatusDeclaration = CurrentDeclaration;

            // A single date is required, together with the modified flag.
            if (userStatusDeclaration == null || userStatusDeclaration.MaternityLeave == null ||
                userStatusDeclaration.MaternityLeave.DeclarationEvent == null || 
                userStatusDeclaration.MaternityLeave.DeclarationEvent.Date == null ||
                !userStatusDeclaration.MaternityLeave.DeclarationEvent.IsModified)
            {
                return string.Empty;
            }

            string declaration;
            if(withAccessibility)
            {
                declaration = AppResources.StatusUpdateMaternityLeaveDeclarationLabel.FormatKeyForAccessible();
            } 
            else
            {
                declaration = AppResources.StatusUpdateMaternityLeaveDeclarationLabel;
            }
            // The date value fills the label's {0} placeholder.
            string message = String.Format(declaration,
                    userStatusDeclaration.MaternityLeave.DeclarationEvent.Date.Value);
            return withAccessibility ? message.FormatAccessible() : message;
        }

        /// <summary>
        /// Permet de récuperer le message de la déclaration recherche d'emploi
        /// </summary>
        public string LookingForAJobDeclarationText
        {
            get
            {
                // Rebuilt on every read from the job-search event.
                return BuildLookingForAJobDeclarationText(false);
            }
        }

        /// <summary>
        /// Permet de récuperer le message accessible de la déclaration recherche d'emploi
        /// </summary>
        public string LookingForAJobDeclarationAccessibilityText
        {
            get
            {
                return BuildLookingForAJobDeclarationText(true);
            }
        }

        /// <summary>
        /// Construit un message en fonction de la recherche d'emploi
        /// </summary>
        private string BuildLookingForAJobDeclarationText(bool withAccessibility = false)
        {
            IUserStatusDeclaration userStatusDeclaration = CurrentDeclaration;

            // Both the date and the reason must be present and the event modified; otherwise the
            // text is empty.
            if (userStatusDeclaration == null || userStatusDeclaration.LookingForAJob == null ||
                userStatusDeclaration.LookingForAJob.DeclarationEvent == null || 
                userStatusDeclaration.LookingForAJob.DeclarationEvent.Date == null || 
                userStatusDeclaration.LookingForAJob.DeclarationEvent.Reason == null || 
                !userStatusDeclaration.LookingForAJob.DeclarationEvent.IsModified)
            {
                return string.Empty;
            }

            string declaration;
            if(withAccessibility)
            {
                declaration = AppResources.StatusUpdateLookingForAJobDeclarationLabel.FormatKeyForAccessible();
            }
            else
            {
                declaration = AppResources.StatusUpdateLookingForAJobDeclarationLabel;
            }
            // {0} receives the date value and {1} the reason value.
            string message = String.Format(declaration,
                    userStatusDeclaration.LookingForAJob.DeclarationEvent.Date.Value,
                    userStatusDeclaration.LookingForAJob.DeclarationEvent.Reason.Value);
            return withAccessibility ? message.FormatAccessible() : message;
        }
        #endregion
    }
}

using NormeZo.Utils.Commands;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Pages.StatusUpdate.Utils;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Popups;
using SeldeTo.Core.ActionsManager;
using System;
using System.Threading.Tasks;
using NormeZo.Dialogs;

namespace prinevio.Sources.Pages.StatusUpdate.Detail
{
    /// <summary>
    /// Vue de base utilisée unifiant les déclarations dite en cours et les précédentes.
    /// </summary>
    /// <typeparam name="T">Type des données susceptible d'être modifié par la page</typeparam>
    public abstract class StatusUpdateDetailViewModelBase<T> : StatusUpdateViewModelBase where T : IFormModel, new()
    {
        #region champs
        private readonly IPopupService _popupService;
        /// <summary>
        /// Représente la ressource traitée par la page UI concrête de modification.
        /// </summary>
        protected IStatusStatement<T> _questionSource;

        /// <summary>
        /// Commande de back bouton accès aux infos d'aide concernant la page.
        /// </summary>
        private ExclusiveCommand _helpCommand;

        /// <summary>
        /// Commande de validation de la source
        /// </summary>
        private ExclusiveCommand _submitCommand;

        /// <summary>
        /// Commande de cancel de la source
        /// </summary>
        private ExclusiveCommand _cancelCommand;

        /// <summary>
        /// Représente la ressource traité par la page de modification. une copie de QuestionSource.DeclarationEvent
        /// </summary>
        private T _declarationEvent;
        #endregion

        #region methodes
        /// <summary>
        /// Initialise le composant graphique et l'affiche
        /// </summary>
        public abstract void InitField();

        /// <summary>
        /// Efface les données du composant graphique et le masque 
        /// </summary>
        public abstract void ClearField();

        /// <summary>
        /// Evènement déclenché lors si la Déclaration n'est plus valide
        /// </summary>
        public event Action DeclarationValidationFailed = () => { };
        #endregion

        protected StatusUpdateDetailViewModelBase(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IDialogManager dialogManager,
            IUserStatusDeclarationModel userStatusDeclarationManager,
            StatusUpdateBasePageTracker baseTracker,
			IModalActionsManager modalActionsManager,
            IPopupService popupService) : base(session, navigationService, dialogManager, userStatusDeclarationManager, baseTracker, modalActionsManager)
        {
            _popupService = popupService;
            
        }

        protected override void UpdateScreenAfterStatusInfoChanged()
        {
            base.UpdateScreenAfterStatusInfoChanged();
            RaisePropertyChanged(() => ExpiryDate);
        }

        public override void Cleanup()
        {
			base.Cleanup();
			ClearEvents();
        }

        /// <summary>
        /// Date butoire pour déclarer sa situation.
        /// </summary>
        public DateTime ExpiryDate
        {
            get
            {
                if (Session.CurrentUser != null && Session.CurrentUser.StatusInfo != null)
                {
                    return Session.CurrentUser.StatusInfo.ExpiryDate;
                }
                return default(DateTime);
            }
        }

        #region Help

        /// <summary>
        /// Indique si le bouton help du header etre a valider a cliqué 
        /// </summary>
        public virtual void SendHelpButtonClicked()
        {
        }

        public virtual string HelpText
        {
            get
            {
                return QuestionSource.Help;
            }
        }

        public virtual string HelpTitle
        {
            get
            {
                return QuestionSource.HelpTitle;
            }
        }
        #endregion

        #region Submit (For ITC)

        /// <summary>
        /// command utilisateur cliqug
        /// </summary>
        public virtual ExclusiveCommand SubmitCommand
        {

            get
            {
                // The command is created lazily once and reused. Validate runs first so that
                // IsValid reflects the current input before it is read.
                return _submitCommand ?? (_submitCommand = new ExclusiveCommand(async () =>
                {
                    Declaration.Validate();
                    if (IsDeclarationValid())
                    {
                        await SubmitWhenValid();
                    }
                }));
            }
        }

        public virtual async Task SubmitWhenValid()
        {
            // Handlers are detached before Commit so that setting IsModified and copying do not
            // trigger screen updates on a page that is closing.
            ClearEvents();
            // Commit must happen before GoBack so that the previous screen already sees the copied
            // values when it reappears.
            Commit();
            await NavigationService.GoBack(true);
            // The page is cleared only after navigation completes, so the bound fields stay
            // populated while the page is still visible.
            ClearPage();
        }

        /// <summary>
        /// command utilisateur cliqug
        /// </summary>
        public virtual ExclusiveCommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new ExclusiveCommand(Cancel)); }
        }
        #endregion

        /// <summary>
        /// Met à jour les données de la IHM (texte bouton de validation, masquage letemp,etc)
        /// </summary>
        public virtual void UpdateScreen()
        {
            RaisePropertyChanged(() => IsSubmitButtonEnabled);
        }

        #region Validation de Page
        #region Submit Button

        public bool IsSubmitButtonEnabled
        {
            get
            {
                if (Declaration == null)
                {
                    return false;
                }
                // This getter calls Validate on each read, so every binding refresh or
                // UpdateScreen call revalidates the declaration.
                Declaration.Validate();
                return IsDeclarationValid();
            }
        }

        /// <summary>
        /// Indique si les informations renseignées par l'utilisateur sont valides
        /// </summary>
        /// <returns>Vrai si la saisie utilisateur est valide</returns>
        protected virtual bool IsDeclarationValid()
        {
            return Declaration.IsValid;
        }
        #endregion
        #endregion

        #region Save&Cancel
        /// <summary>
        /// Sauvegarde temporaire les modifications faites sur cette page.
        /// </summary>
        protected virtual void Commit()
        {
            // IsModified is set on the working copy before CopyFrom, so that the flag is carried
            // over into the source event.
            Declaration.IsModified = true;
            QuestionSource.DeclarationEvent.CopyFrom(Declaration);
        }

        /// <summary>
        /// Annule les modifications temporaires apportées à la source.
        /// </summary>
        protected virtual void Rollback()
        {
            if (QuestionSource == null)
            {
                return;
            }
            // If the source event was never committed, the answer goes back to Unknown. Once it
            // has been committed, the existing answer is kept.
            QuestionSource.Answer = QuestionSource.DeclarationEvent.IsModified ? QuestionSource.Answer : AnswerState.NOT_ANSWERED;
        }
        
        protected void ClearPage()
        {
            ClearEvents();
            ClearField();
            // Assigning through the setter raises the property notifications and UpdateScreen,
            // which leaves the submit button disabled because Declaration is null.
            Declaration = default(T);
        }

        /// <summary>
        /// Appui sur le bouton Annuler. Annule les modifications et revient au menu principal pour les déclarations en cours, à la liste pour les déclarations précédentes.
        /// </summary>
        public virtual async Task Cancel()
        {
            await ConfirmAndGoBack();
        }

        public override async Task GoBack()
        {
            await ConfirmAndGoBack();
        }

        private async Task ConfirmAndGoBack()
        {
            if (Declaration == null)
            {
                await CleanAndGoBack();
            }
            else
            {
                // Without a source, the user is asked to confirm only if the declaration differs
                // from a fresh default instance. With a source, the comparison is against the
                // committed event instead.
                var emptyCreation = QuestionSource == null && !Declaration.Equals(GetNewCleanInstance());

                var hasBeenModified = QuestionSource != null && !QuestionSource.DeclarationEvent.Equals(Declaration);

                if (emptyCreation || hasBeenModified)
                {
                    // The page is left only if the user confirms. Otherwise it stays open with its
                    // edits intact.
                    if (await DialogManager.ShowMessageAsync(AppResources.PopupStatusUpdateDetailStopProcessMessage, AppResources.PopupStatusUpdateDetailStopProcessTitle, AppResources.PopupStatusUpdateDetailStopProcessOkButton, AppResources.PopupStatusUpdateDetailStopProcessCancelButton))
                    {
                        await CleanAndGoBack();
                    }
                }
                else
                {
                    await CleanAndGoBack();
                }
            }            
        }

        private T GetNewCleanInstance()
        {

            T newCleanInstance = new T();

            // A work period needs the dates of the current declaration period and its defaults
            // loaded. Without them, an untouched new entry would never equal the working copy and
            // would always prompt.
            if (typeof(T) == typeof(WorkPeriodDeclarationEvent))
            {
                // This assumes CurrentDeclaration is set whenever a work period is being edited.
                // It is dereferenced without a check.
                IUserStatusDeclaration currentDeclaration = UserStatusDeclarationManager.CurrentDeclaration;

                (newCleanInstance as WorkPeriodDeclarationEvent).DeclarationPeriodEndDate = currentDeclaration.DeclarationPeriodEndDate;
                (newCleanInstance as WorkPeriodDeclarationEvent).DeclarationPeriodStartDate = currentDeclaration.DeclarationPeriodStartDate;
                (newCleanInstance as WorkPeriodDeclarationEvent).LoadDefaultValues();
            }

            return newCleanInstance;
        }

        private async Task CleanAndGoBack()
        {
            Rollback();
            await NavigationService.GoBack(true);
            ClearPage();
        }
        #endregion

        #region DeclarationContrat

        /// <summary>
        /// L'evenement que la page va modifier
        /// </summary>
        public virtual IStatusStatement<T> QuestionSource
        {
            get
            {
                return _questionSource;
            }
            set
            {
                _questionSource = value;
                // The page edits a clone so that Cancel can discard its changes, and only Commit
                // writes back into the source. A null value would throw here.
                Declaration = (T)_questionSource.DeclarationEvent.Clone();
                // InitField runs after Declaration is set, so the fields are built from the clone.
                InitField();

                SendQuestionSourceChanged();
                RaisePropertyChanged(() => QuestionSource);
            }
        }

        /// <summary>
        /// Indique que la source a eté modifié
        /// </summary>
        public virtual void SendQuestionSourceChanged()
        {
        }

        /// <summary>
        /// L'evenement modifié par la page.
        /// </summary>
        public T Declaration
        {
            get
            {
                return _declarationEvent;
            }
            set
            {
                // The handler of a previously assigned object is not detached here. Callers clear
                // events first, as ClearPage and SubmitWhenValid do.
                _declarationEvent = value;
                if (Declaration != null)
                {
                    Declaration.PropertyChanged += OnDeclarationPropertyChanged;
                }

                RaisePropertyChanged(() => Declaration);
                RaisePropertyChanged(() => DeclarationValid);
                UpdateScreen();
            }
        }

        /// <summary>
        /// Mise à jour de l'interface graphique si le l'objet 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnDeclarationPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            // Only changes to IsValid are relayed, so the screen is not refreshed on every field
            // edit.
            if (args.PropertyName == FormModelBase.PROPERTY_NAME_IS_VALID)
            {
                RaisePropertyChanged(() => DeclarationValid);
                UpdateScreen();
                if (!DeclarationValid)
                {
                    // Raised on each transition of IsValid to false.
                    DeclarationValidationFailed();
                }
            }
        }

        public override void OnChildAppearing()
        {
            base.OnChildAppearing();

            SendPageLaunched();

            UpdateScreen();
        }

        public virtual void SendPageLaunched()
        {
        }

        /// <summary>
        /// A utiliser en binding pour afficher en rouge les temp avec des informations invalides, quand un utilisateur essaye de déclarer son information
        /// </summary>
        public bool DeclarationValid
        {
            get
            {
                if (Declaration != null)
                {
                    return Declaration.IsValid;
                }
                // A missing declaration counts as valid, so nothing is shown in red when no object
                // is present.
                return true;
            }
        }

        /// <summary>
        /// Supprime les evenements ajouté par cette vue pour permettre le garbage collect des resources.
        /// </summary>
        public virtual void ClearEvents()
        {
            if (Declaration != null)
            {
                Declaration.PropertyChanged -= OnDeclarationPropertyChanged;
            }
        }
        #endregion
        #region template

        public override int CurrentStep
        {
            get
            {
                // This page is always the second step of the status update flow.
                return 2;
            }
        }
        #endregion

        #region Header

        public override ExclusiveCommand RightButtonCommand
        {
            get
            {
                return _helpCommand ?? (_helpCommand = new ExclusiveCommand(async () =>
                {
                    // The popup is awaited first, so the help click is reported only after the
                    // popup call has finished.
                    await StatusUpdatePopupHelper.ShowPopup(_popupService, HelpTitle, HelpText);
                    SendHelpButtonClicked();
                }));
            }
        }

        public override string RightButtonNormalIconSource
        {
            get
            {
                return "default_header_help.png";
            }
        }

        public override string RightButtonAccessibilityName
        {
            get
            {
                return AppResources.AccessibilityHelp;
            }
        }

        public override bool RightButtonIsVisible
        {
            get
            {
                return true;
            }
        }
        #endregion
    }
}

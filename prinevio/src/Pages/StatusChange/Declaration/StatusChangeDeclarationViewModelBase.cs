/*
 * Base for the step view models of a status change declaration. Assigning StatusChange runs the
 * derived Init hook and then raises change notifications for the step count, current step and
 * title, so bound views refresh.
 */
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.StatusChange;

namespace prinevio.Sources.Pages.StatusChange.Declaration
{
    public abstract class StatusChangeDeclarationViewModelBase : PeViewModelBase
    {
        public abstract int CurrentStep { get; }
        public abstract string Title { get; }

        protected StatusChangeDeclarationViewModelBase(
            ISessionManager session,
            ILoginNavigationService navigationService) : base(session, navigationService)
        {   
        }

        public virtual void UpdateScreen()
        {
            RaisePropertyChanged(() => NumberOfStep);
            RaisePropertyChanged(() => CurrentStep);
            RaisePropertyChanged(() => Title);
        }

        public virtual void OnChildAppearing() { }

        private IStatusChangeData _statusChange;
        public virtual IStatusChangeData StatusChange
        {
            get => _statusChange;
            set
            {
                // Init runs before UpdateScreen, so anything a derived class prepares in Init is
                // already in place when bindings re-read CurrentStep and Title.
                _statusChange = value;             
                Init();
                UpdateScreen();
            }
        }

        public virtual void Init() { }

        /// <summary>
        /// Reads through StatusChange on every get, so StatusChange must be assigned before a
        /// binding evaluates this.
        /// </summary>
        public int NumberOfStep => StatusChange.NumberOfStep;
        public virtual bool IsBackButtonVisible => true;
    }
}

/*
 * Base view model for upload-flow screens. It keeps the flow state manager given at construction
 * and reads the step count and current step from that manager's context, returning 0 for both
 * while no context exists. Derived screens supply the title and may override the back-and-forth
 * permission and the right-button properties. By default the right button is hidden, with no
 * command, an empty icon and zero size.
 */
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Upload;

namespace prinevio.Sources.Pages.Upload
{
    public abstract class UploadViewModelBase : PeViewModelBase
    {
        public abstract string Title { get; }

        /// <summary>
        /// The setter is private, so the manager cannot be replaced after construction.
        /// </summary>
        public IUploadFlowStateManager UploadFlowStateManager { get; private set; }

        protected UploadViewModelBase(ISessionManager session, 
                                      ILoginNavigationService navigationService, 
                                      IUploadFlowStateManager uploadFlowStateManager) : base(session, navigationService)
        {
            UploadFlowStateManager = uploadFlowStateManager;
        }

        /// <summary>
        /// Raises change notifications for only four properties; overrides must notify any other
        /// changed property, such as AreBackAndForthAllowed, themselves.
        /// </summary>
        public virtual void UpdateScreen()
        {
            RaisePropertyChanged(() => NumberOfStep);
            RaisePropertyChanged(() => CurrentStep);
            RaisePropertyChanged(() => RightButtonIsVisible);
            RaisePropertyChanged(() => Title);
        }

        public int NumberOfStep
        {
            get
            {
                if (UploadFlowStateManager.Context == null)
                {
                    return 0;
                }

                return UploadFlowStateManager.Context.NumberOfStep;
            }
        }

        public int CurrentStep
        {
            get
            {
                if (UploadFlowStateManager.Context == null)
                {
                    return 0;
                }

                return UploadFlowStateManager.Context.CurrentStep;
            }
        }

        /// <summary>
        /// Whether the user may step back and forth in the flow (back button and progress bar);
        /// screens that forbid it override this.
        /// </summary>
        public virtual bool AreBackAndForthAllowed => true;

        /// <summary>
        /// Does nothing here; derived screens override it.
        /// </summary>
        public virtual void OnChildAppearing()
        {
            
        }

        public virtual NormeZo.Utils.Commands.ExclusiveCommand RightButtonCommand => null;

        public virtual string RightButtonNormalIconSource => "";

        public virtual bool RightButtonIsVisible => false;

        public virtual double HeaderRightButtonWidth => 0D;

        public virtual double HeaderRightButtonHeight => 0D;
    }
}

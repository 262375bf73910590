/*
 * Abstract view model for PIN-entry screens. Subclasses supply which buttons show, the title, the
 * commands and the code check. This base holds the error, entered-code, clear-request and validity
 * state and raises change notifications for it. Pages observe those notifications to react, for
 * example by shaking the keypad on a critical error.
 */
using System.Windows.Input;
using GalaSoft.MvvmLight;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Dialogs;

namespace prinevio.Sources.Pages.Auth.PinCode
{
	public abstract class PinCodePageViewModelBase : PeViewModelBase
	{
		public readonly IDialogManager DialogManager;

		protected PinCodePageViewModelBase (Model.Session.ISessionManager session, ILoginNavigationService navigationService, IDialogManager dialogManager) : base (session, navigationService)
		{
			DialogManager = dialogManager;
		}
        public abstract bool IsGoBackVisible { get; }
        public abstract bool IsCancelVisible { get; }
        public abstract bool IsOkVisible { get; }
        public abstract string Title { get; }

        public virtual string ErrorMessage { get; protected set; }
        public virtual bool IsErrorCritical { get; protected set; }
        public virtual string CodeEntered { get; set; } 	// the one that was keypressed
        public virtual bool IsClearRequested { get; set; }
        public virtual bool IsCodeValid { get; set; }

        /// <summary>
        /// The default rejects every code, so a subclass must override this for any code to pass.
        /// </summary>
        public virtual bool ValidateCode (string code) { return false; }

        /// <summary>
        /// Both values are assigned before either notification is raised, and ErrorMessage is
        /// raised before IsErrorCritical. A listener reacting to IsErrorCritical therefore already
        /// sees the new message.
        /// </summary>
        public void SetError(string message, bool isCritical)
        {
            ErrorMessage = message;
            IsErrorCritical = isCritical;
            RaisePropertyChanged (() => ErrorMessage);
            RaisePropertyChanged (() => IsErrorCritical);
        }

        public void ClearError ()
        {
            // An empty message with isCritical false fails the page's nonblank-message test, so
            // clearing an error triggers no shake.
            SetError ("", false);
        }

        public void ClearCode ()
        {
            IsClearRequested = true;
            RaisePropertyChanged (() => IsClearRequested);
        }

        public void Reset ()
        {
            IsCodeValid = false;
            ClearError ();
            ClearCode ();

            RaisePropertyChanged (() => IsCodeValid);
        }

        public abstract ICommand OkCommand { get; }
        public abstract ICommand CancelCommand { get; }
        public override string GoBackCommandDomain => "pinCodeCommandDomain";
    }
}

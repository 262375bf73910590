using prinevio.Sources.Model.PinCode;

namespace prinevio.Sources.Pages.Auth.PinCode.Create
{
    /// <summary>
    /// What the PIN creation pages are opened with; the confirmation page gets the same object.
    /// </summary>
    public class CreatePinCodePageConfiguration
    {
        /// <summary>
        /// Called once, when the creation (or its confirmation) ends.
        /// </summary>
        public CreatePinCodePageExitAction ExitAction { get; set; }

        public PinCodeFlow Flow { get; set; }

        /// <summary>
        /// Cancel (and back where going back is not allowed) first asks the user to confirm.
        /// </summary>
        public bool CancelRequiresConfirmation { get; set; }

        /// <summary>
        /// The creation page shows a back button, which ends it with GoBackRequired.
        /// </summary>
        public bool CanGoBack { get; set; }

        /// <summary>
        /// The PIN pages are left (back to the page before them) before the exit action runs.
        /// </summary>
        public bool GoBackOnExit { get; set; }
    }
}

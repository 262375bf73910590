using SeldeTo.Core.Services.Utils;

namespace SeldeTo.Core.Services.Http.Configuration
{
    public class HttpErrorPopupConfiguration: IHttpErrorPopupConfiguration
    {
        /// <summary>
        /// Resource keys, used as captions themselves when no localized text is found.
        /// </summary>
        public string RetryKey { get; set; } = "Retry";
        public string OkKey { get; set; } = "Ok";
        public string CancelKey { get; set; } = "Cancel";

        /// <summary>
        /// other button action to be overriden
        /// </summary>
        public OtherPopupActionButton OtherPopupActionButton { get; set; }
        
        /// <summary>
        /// Theme of the popup with three buttons
        /// </summary>
        public string PopupStyleForThreeButtons { get; set; }
    }
}

using SeldeTo.Core.Services.Utils;

namespace SeldeTo.Core.Services.Http.Configuration
{
    /// <summary>
    /// The keys are message keys looked up for button text, not the text itself;
    /// PopupStyleForThreeButtons names the style used when OK, retry and cancel all show.
    /// </summary>
    public interface IHttpErrorPopupConfiguration
    {
        /// <summary>
        /// Estimate the style of each button 
        /// </summary>
        OtherPopupActionButton OtherPopupActionButton { get; }

        /// <summary>
        /// Estimate the key message of button Retry
        /// </summary>
        string RetryKey { get; }

        /// <summary>
        /// Estimate the key message of button Ok
        /// </summary>
        string OkKey { get; }

        /// <summary>
        /// Estimate the key message of button Cancel
        /// </summary>
        string CancelKey { get; }

        /// <summary>
        /// Gets the popup style for this three buttons :
        /// -Ok button
        /// -Retry button
        /// -Cancel button
        /// </summary>
        string PopupStyleForThreeButtons { get; }
    }
}

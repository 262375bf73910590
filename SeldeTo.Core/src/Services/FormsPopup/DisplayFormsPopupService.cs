/*
 * Shows modal popups built from a configurable factory and turns the user's choice into a bool.
 * Every public overload funnels into InternalShowMessage or InternalShowRetryMessage. Those build
 * a view from FormsPopupConfiguration, fill it through ConfigurePopupView, show it with the
 * injected popup manager and await the result. The configuration is shared state: Configure
 * replaces it, and if nothing was configured the first read creates a default
 * FormsPopupConfiguration. When the user picks the other button, its action runs on the main
 * thread before the bool is returned, so the returned task finishes only after that action.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Core.Services.FormsPopup.Configuration;
using SeldeTo.Core.Services.FormsPopup.PopupView;
using SeldeTo.Core.Services.Utils;
using NormeZo.CrossDevice;
using NormeZo.UIComponents.Views.Popups;
using Xamarin.Forms;

namespace SeldeTo.Core.Services.FormsPopup
{
    public class DisplayFormsPopupService : IDisplayFormsPopupService
    {
        private readonly IFormsPopupManager _formsPopupManager;
        /// <summary>
        /// Null until Configure is called or the FormsPopupConfiguration getter fills it with a
        /// default; a later Configure replaces that default.
        /// </summary>
        private IFormsPopupConfiguration _formsPopupConfiguration;

        public DisplayFormsPopupService(IFormsPopupManager formsPopupManager)
        {
            _formsPopupManager = formsPopupManager;
        }

        public void Configure(IFormsPopupConfiguration configuration)
        {
            _formsPopupConfiguration = configuration;
        }

        /// <summary>
        /// These overloads pass a null button text, so the view keeps its own default OK label.
        /// They also pass a null other action, so no other button text is set.
        /// </summary>
        public Task<bool> ShowMessage(string message, bool withCancelButton = true)
        {
            return InternalShowMessage(null, null, message, null, null, withCancelButton);
        }

        public Task<bool> ShowMessage(string title, string message, bool withCancelButton = true)
        {
            return InternalShowMessage(null, title, message, null, null, withCancelButton);
        }

        public Task<bool> ShowMessage(string image, string title, string message, bool withCancelButton = true)
        {
            return InternalShowMessage(image, title, message, null, null, withCancelButton);
        }

            /// <summary>
            /// The WithOtherAction variants read the other action from the current configuration at
            /// call time; if it is null or not valid, ConfigurePopupView leaves the other button
            /// text unset.
            /// </summary>
            public Task<bool> ShowMessageWithOtherAction(string message, bool withCancelButton = true)
        {
            return InternalShowMessage(null, null, message, null, FormsPopupConfiguration.OtherPopupActionButton, withCancelButton);
        }

        public Task<bool> ShowMessageWithOtherAction(string title, string message, bool withCancelButton = true)
        {
            return InternalShowMessage(null, title, message, null, FormsPopupConfiguration.OtherPopupActionButton, withCancelButton);
        }

        public Task<bool> ShowMessageWithOtherAction(string image, string title, string message, bool withCancelButton = true)
        {

            return InternalShowMessage(image, title, message, null, FormsPopupConfiguration.OtherPopupActionButton, withCancelButton);
        }

               /// <summary>
               /// Retry variants mirror the message variants but build the retry view and resolve
               /// true only when Retry is the result.
               /// </summary>
               public Task<bool> ShowRetryMessage(string message, bool withCancelButton = true)
        {
            return InternalShowRetryMessage(null, null, message, null, null, withCancelButton);
        }

        public Task<bool> ShowRetryMessage(string title, string message, bool withCancelButton = true)
        {
            return InternalShowRetryMessage(null, title, message, null, null, withCancelButton);
        }

        public Task<bool> ShowRetryMessage(string image, string title, string message, bool withCancelButton = true)
        {
            return InternalShowRetryMessage(image, title, message, null, null, withCancelButton);
        }

        public Task<bool> ShowRetryMessageWithOtherAction(string message, bool withCancelButton = true)
        {
            return InternalShowRetryMessage(null, null, message, null, FormsPopupConfiguration.OtherPopupActionButton, withCancelButton);
        }

        public Task<bool> ShowRetryMessageWithOtherAction(string title, string message, bool withCancelButton = true)
        {
            return InternalShowRetryMessage(null, title, message, null, FormsPopupConfiguration.OtherPopupActionButton, withCancelButton);
        }

        public Task<bool> ShowRetryMessageWithOtherAction(string image, string title, string message, bool withCancelButton = true)
        {
            return InternalShowRetryMessage(image, title, message, null, FormsPopupConfiguration.OtherPopupActionButton, withCancelButton);
        }

        /// <summary>
        /// The only overload that lets the caller set the OK label and the other action directly; a
        /// blank or whitespace okButton falls back to the view's default label.
        /// </summary>
        public Task<bool> ShowMessage(string image, string title, string message, string okButton, OtherPopupActionButton otherButton, bool withCancelButton = true)
        {
            return InternalShowMessage(image, title, message, okButton, otherButton, withCancelButton);
        }

        /// <summary>
        /// Lazily creates a default configuration on first read, so this getter never returns null,
        /// even before Configure.
        /// </summary>
        public IFormsPopupConfiguration FormsPopupConfiguration
        {
            get
            {
                if (_formsPopupConfiguration == null)
                {
                    _formsPopupConfiguration = new FormsPopupConfiguration();
                }

                return _formsPopupConfiguration;
            }
        }

        /// <summary>
        /// Returns true only for Ok; Cancel and Other both give false. Example: the user taps the
        /// other button, its action is awaited on the main thread, then the method returns false.
        /// </summary>
        public async Task<bool> InternalShowMessage(string image, string title, string message, string okButton, OtherPopupActionButton otherPopupActionButton, bool withCancelButton)
        {
            IFormsPopupView formsPopupView = FormsPopupConfiguration.BuildFormsPopupView();
            ConfigurePopupView(formsPopupView, image, title, message, okButton, otherPopupActionButton, withCancelButton);
            var result = await _formsPopupManager.Show<FormsPopupResultType>(formsPopupView);
            if (result == FormsPopupResultType.Other)
            {
                await MainThread.InvokeAsync((async () =>
                {
                    // MainThread to resolve the Exit App (anr/crash)
                    await otherPopupActionButton.Execute();
                }));
            }

            return result == FormsPopupResultType.Ok;
        }

        /// <summary>
        /// Same flow as InternalShowMessage but with the retry view and RetryFormsPopupResultType;
        /// retryButton is passed as okButton and so ends up in OkButtonText.
        /// </summary>
        public async Task<bool> InternalShowRetryMessage(string image, string title, string message, string retryButton, OtherPopupActionButton otherPopupActionButton, bool withCancelButton)
        {
            IRetryFormsPopupView formsPopupView = FormsPopupConfiguration.BuildRetryFormsPopupView();
            ConfigurePopupView(formsPopupView, image, title, message, retryButton, otherPopupActionButton, withCancelButton);
            var result = await _formsPopupManager.Show<RetryFormsPopupResultType>(formsPopupView);
            if (result == RetryFormsPopupResultType.Other)
            {
                await MainThread.InvokeAsync(async () =>
                {
                    // MainThread to resolve the Exit App (anr/crash)
                    await otherPopupActionButton.Execute();
                });
            }

            return result == RetryFormsPopupResultType.Retry;
        }
        
        /// <summary>
        /// Shared by both view kinds, which compiles because the retry view is also an
        /// IFormsPopupView. Title and Message are always assigned, even when null. Image, OK text
        /// and other text are set only when given, so otherwise the view's defaults survive.
        /// </summary>
        private void ConfigurePopupView(IFormsPopupView formsPopupView, string image, string title, string message, string okButton, OtherPopupActionButton otherPopupActionButton, bool withCancelButton )
        {
            if(!string.IsNullOrEmpty(image))
            {
                formsPopupView.ImageSource = image;
            }
            formsPopupView.Title = title;
            formsPopupView.Message = message;

            if (!string.IsNullOrWhiteSpace(okButton))
            {
                formsPopupView.OkButtonText = okButton;
            }

            // A null or invalid action leaves OtherButtonText untouched.
            if (otherPopupActionButton != null && otherPopupActionButton.IsValid())
            {
                formsPopupView.OtherButtonText = otherPopupActionButton.ButtonText;
            }

            formsPopupView.HasCancelButton = withCancelButton;
        }
    }
}

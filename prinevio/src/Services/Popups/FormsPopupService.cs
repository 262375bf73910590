/*
 * Turns a popup configuration into an image or message popup view and shows it through the forms
 * popup manager. The manager's task is returned so callers can await the chosen PopupResult. The
 * display-state query and dismissal are forwarded unchanged.
 */
using System.Threading.Tasks;
using prinevio.Sources.Pages.Popups;
using prinevio.Sources.Pages.Popups.Configuration;
using NormeZo.UIComponents.Views.Popups;

namespace prinevio.Sources.Services.Popups
{
    public class FormsPopupService : IPopupService
    {
        private readonly IFormsPopupManager _formsPopupManager;

        public FormsPopupService(IFormsPopupManager formsPopupManager)
        {
            _formsPopupManager = formsPopupManager;
        }

        ///<inheritdoc cref="IPopupService.ShowImagePopup"/>
        public Task<PopupResult> ShowImagePopup(PopupConfiguration configuration)
        {
            // A null configuration gives a null Task, not a completed one. Awaiting that Task
            // throws NullReferenceException, so callers must pass a configuration.
            if (configuration == null) return null;

            var popup = new ImagePopup(configuration);

            return _formsPopupManager.Show<PopupResult>(popup);
        }

        ///<inheritdoc cref="IPopupService.ShowMessagePopup"/>
        public Task<PopupResult> ShowMessagePopup(PopupConfiguration configuration)
        {
            if (configuration == null) return null;

            var popup = new MessagePopup(configuration);

            return _formsPopupManager.Show<PopupResult>(popup);
        }

        ///<inheritdoc cref="IPopupService.HasPopupDisplayed"/>
        public bool HasPopupDisplayed()
        {
            return _formsPopupManager.HasPopupDisplayed();
        }

        /// <summary>
        /// Returns the manager's task, so callers that await it continue only once the manager
        /// reports completion.
        /// </summary>
        public Task DismissAll()
        {
            return _formsPopupManager.DismissAll();
        }
    }
}

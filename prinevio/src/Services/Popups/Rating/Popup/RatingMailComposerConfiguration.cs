/*
 * Supplies the settings for the mail composer opened from the rating popup. The subject is chosen
 * by runtime platform, and the body format and app name come from resources. The contact address
 * is read from the resolved app configuration on every access, with a constant fallback.
 */
using System;
using NormeZo.DI;
using SeldeTo.Rating.Services.Message.Popup.Configuration;
using prinevio.Configuration.Sources.Constants;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Res;
using NormeZo.LoggerFacade;
using Xamarin.Forms;

namespace prinevio.Sources.Services.Popups.Rating.Popup
{
    public class RatingMailComposerConfiguration : IRatingMailComposerConfiguration
    {
        private static readonly ILogger Logger = Log.ForContext<RatingMailComposerConfiguration>();

        public string GiveOpinionMailComposerContact => GetSupportMailAddress();

        /// <summary>
        /// Any platform other than Android gets the iOS subject, not only iOS itself.
        /// </summary>
        public string GiveOpinionMailComposerSubject => Device.RuntimePlatform == Device.Android
            ? AppResources.GiveOpinionMailComposerSubjectAndroid
            : AppResources.GiveOpinionMailComposerSubjectIOS;

        public string GiveOpinionMailComposerBodyFormat => AppResources.GiveOpinionMailComposerBodyFormat;

        public string GiveOpinionMailComposerBodyAppName =>
            AppResources.InformationPageGiveYourFeedbackApplicationName;

        /// <summary>
        /// Resolving the configuration or reading its parameter may throw. Any exception is logged
        /// and the constant default address is returned instead. A null SupportEmailParameter is
        /// returned as it is and not replaced by the default.
        /// </summary>
        private string GetSupportMailAddress()
        {
            try
            {
                var appConfiguration = DependencyResolver.Current.Resolve<IAppConfiguration>();
                return appConfiguration.SupportEmailParameter;
            }
            catch (Exception e)
            {
                Logger.Error("Cannot get support mail address. Returning default one. Cause:", e);
            }

            return EnvironmentConstants.DEFAULT_SUPPORT_EMAIL;
        }
    }
}

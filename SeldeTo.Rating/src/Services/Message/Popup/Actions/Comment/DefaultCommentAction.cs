/*
 * Opens the mail composer with a feedback message, taking the recipient, subject, body template
 * and app name from the mail configuration. Invoke builds a PreparedMail and hands it to the
 * composer service. GetMailFeedbackBody fills the template with the normalized manufacturer and
 * model, the device version and the market version. Nothing is cached, so each Invoke reads fresh
 * values from the services.
 */
using System.Text;
using SeldeTo.Rating.Services.Message.Popup.Configuration;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Composers;
using NormeZo.CrossDevice.Info;

namespace SeldeTo.Rating.Services.Message.Popup.Actions.Comment
{
    public class DefaultCommentAction : ICommentAction
    {
        private readonly IRatingMailComposerConfiguration _configuration;
        private readonly IMailComposerService _mailComposerService;
        private readonly IDeviceInformationsService _deviceInformationService;
        private readonly IApplicationInformationsService _applicationInformationService;
        private readonly IDeviceService _deviceService;

        public DefaultCommentAction(IRatingMailComposerConfiguration configuration, IMailComposerService mailComposerService, IDeviceInformationsService deviceInformationService, IApplicationInformationsService applicationInformationService, IDeviceService deviceService)
        {
            _configuration = configuration;
            _mailComposerService = mailComposerService;
            _deviceInformationService = deviceInformationService;
            _applicationInformationService = applicationInformationService;
            _deviceService = deviceService;
        }

        public void Invoke()
        {
            _mailComposerService.Compose(new PreparedMail()
                .WithRecipient(_configuration.GiveOpinionMailComposerContact)
                .WithSubject(_configuration.GiveOpinionMailComposerSubject)
                .WithTextBody(GetMailFeedbackBody()));
        }

        /// <summary>
        /// Model name with every space removed, lowercased using the current culture; for example
        /// "Model X 2" becomes "modelx2".
        /// </summary>
        private string DeviceModel
        {
            get
            {
                var model = _deviceInformationService.GetDeviceModel();
                model = model.Replace(" ", "").ToLower();
                return model;
            }
        }

        /// <summary>
        /// Manufacturer gets the same normalization as the model, so "Acme Corp" becomes
        /// "acmecorp".
        /// </summary>
        private string DeviceManufacturer
        {
            get
            {
                var manufacturer = _deviceInformationService.GetDeviceManufacturer();
                manufacturer = manufacturer.Replace(" ", "").ToLower();
                return manufacturer;
            }
        }

        /// <summary>
        /// The template indexes are {0} manufacturer, {1} model, {2} device version, {3} app name
        /// and {4} market version. A template that refers to an index above 4 makes string.Format
        /// throw FormatException, while arguments it does not use are ignored.
        /// </summary>
        private string GetMailFeedbackBody()
        {
            var body = new StringBuilder();
            body.Append(string.Format(
                _configuration.GiveOpinionMailComposerBodyFormat,
                DeviceManufacturer, DeviceModel, _deviceInformationService.GetVersion(), _configuration.GiveOpinionMailComposerBodyAppName,
                _applicationInformationService.GetMarketVersion()));
            return body.ToString();
        }
    }
}

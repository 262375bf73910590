/*
 * Registers AT Internet screen and action tags for the same attachment confirmation tracker names
 * that the FollowAnalytics configurer uses. Registration runs from the constructor, so building an
 * instance is all that wiring needs. Four of the clicks map to fixed, prebuilt tags. The
 * upload-attachment click is routed to a handler instead, which builds its tag at call time so
 * that the label names the attachment type. Every action tag shares the "DAC" / "Validation"
 * chapters and one sub-sub-chapter.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Model.EnrichedActualization.Data;
using NormeZo.Utils.Converters;
using prinevio.Sources.Pages;
using prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment;

namespace prinevio.Sources.Analytics.EnrichedActualization.Attachment
{
    public class XitiDacAttachmentConfigurer
    {
        /// <summary>
        /// The screen name is built from three parts, while every action tag below adds the
        /// sub-sub-chapter and a label as a fourth and fifth part.
        /// </summary>
        internal static readonly string ATTACHMENT_SCREEN = Screens.Name("DAC", "Validation", "Confirmation_actu_justificatifs");

        internal const string ATTACHMENT_SUB_SUB_CHAPTER = "Confirmation_Justificatifs";
        internal static readonly ActionTag CLICK_ON_BACK = Tags.Name("DAC", "Validation", ATTACHMENT_SUB_SUB_CHAPTER, "Back").Navigation();
        internal static readonly ActionTag CLICK_ON_UPLOAD_LATER = Tags.Name("DAC", "Validation", ATTACHMENT_SUB_SUB_CHAPTER, "Plus_tard").Navigation();
        /// <summary>
        /// Upload-now is the only fixed tag marked as a Click; the other three are marked as
        /// Navigation.
        /// </summary>
        internal static readonly ActionTag CLICK_ON_UPLOAD_NOW = Tags.Name("DAC", "Validation", ATTACHMENT_SUB_SUB_CHAPTER, "Maintenant").Click();
        internal static readonly ActionTag CLICK_ON_COMPLETE = Tags.Name("DAC", "Validation", ATTACHMENT_SUB_SUB_CHAPTER, "Terminer").Navigation();
        /// <summary>
        /// {0} is filled with the label that _attachmentTypeMapper gives for the attachment's type.
        /// </summary>
        internal const string CLICK_ON_UPLOAD_ATTACHMENT_LABEL_FORMAT = "Maintenant_{0}";

        private readonly IAtInternetFacade _atInternet;

        /// <summary>
        /// Maps attachment types to tag labels; Unknown maps to "autre", and
        /// OnAttachmentUploadClicked passes string.Empty as the fallback to ToOrDefault.
        /// </summary>
        internal static readonly Mapper<DacAttachmentType, string> _attachmentTypeMapper = new Mapper<DacAttachmentType, string>
        {
            { DacAttachmentType.SalarySlip, "bulletin_de_salaire" },
            { DacAttachmentType.InternshipAttestation, "attestation_stage" },
            { DacAttachmentType.RetirementPensionNotification, "notification_pension_retraite" },
            { DacAttachmentType.EndOfInternshipAttestation, "attestation_fin_stage" },
            { DacAttachmentType.DisabilityPensionNotification, "notification_pension_invalidite" },
            { DacAttachmentType.Unknown, "autre" },
        };

        public XitiDacAttachmentConfigurer(IAtInternetFacade atInternet)
        {
            _atInternet = atInternet;
            Initialize();
        }

        private void Initialize()
        {
            _atInternet.RegisterScreen("DacConfirmationAttachmentPageTracker.pageLaunched", ATTACHMENT_SCREEN);
            _atInternet.RegisterEvent("DacConfirmationAttachmentPageTracker.goBackClicked", CLICK_ON_BACK);
            _atInternet.RegisterEvent("DacConfirmationAttachmentPageTracker.uploadLaterButtonClicked", CLICK_ON_UPLOAD_LATER);
            _atInternet.RegisterEvent("DacConfirmationAttachmentPageTracker.uploadNowButtonClicked", CLICK_ON_UPLOAD_NOW);
            // Unlike the other registrations, this one carries the view model and the attachment
            // data to a handler, because its tag depends on the attachment.
            _atInternet.RegisterEvent<IDacConfirmationAttachmentViewModel, DacAttachmentData>("DacConfirmationAttachmentPageTracker.uploadAttachmentButtonClicked", OnAttachmentUploadClicked);
            _atInternet.RegisterEvent("DacConfirmationAttachmentPageTracker.doneButtonClicked", CLICK_ON_COMPLETE);
        }

        internal void OnAttachmentUploadClicked(IDacConfirmationAttachmentViewModel viewModel, DacAttachmentData attachment)
        {
            // Example: a SalarySlip attachment gives the label "Maintenant_bulletin_de_salaire"
            // under DAC/Validation/Confirmation_Justificatifs, sent as a Navigation action.
            var clickOnUploadAttachmentTag = Tags.Name("DAC", "Validation", ATTACHMENT_SUB_SUB_CHAPTER, string.Format(CLICK_ON_UPLOAD_ATTACHMENT_LABEL_FORMAT, _attachmentTypeMapper.ToOrDefault(attachment.Type, string.Empty))).Navigation();
            _atInternet.TagAction(clickOnUploadAttachmentTag);
        }
    }
}

/*
 * Holds the string keys for the program's pages, grouped by feature, plus one PDF file name. Every
 * member is a public const string, so C# copies each value into the code that reads it. After a
 * value changes, every project using it has to be rebuilt, or it keeps the old text. The value is
 * the text a key carries, and several values differ from their constant names, so check the value
 * itself before reusing a constant or matching a key by text.
 */
namespace prinevio.Sources.Constants
{
    public static class PageKeyConstants
    {
        /// <summary>
        /// Onboarding has two distinct keys, one named for a new install and one for an update, so
        /// each one can be told apart by its value alone.
        /// </summary>
        public const string ON_BOARDING_NEW_INSTALL_PAGE_KEY = "OnBoardingNewInstallPage";
        public const string ON_BOARDING_UPDATE_PAGE_KEY = "OnBoardingUpdatePage";
        public const string HOME_PAGE_KEY = "HomePage";
        /// <summary>
        /// The value is plain LoginPage, without the Brasabex prefix that the constant name
        /// carries, whereas the Valteren login key below keeps its prefix in the value.
        /// </summary>
        public const string BRASABEX_LOGIN_PAGE_KEY = "LoginPage";
        public const string VALTEREN_LOGIN_PAGE_KEY = "ValterenLoginPage";
        public const string UNMANAGED_USERS_PAGE_KEY = "UnmanagedUsersPage";
        public const string REMOVED_USERS_PAGE_KEY = "RemovedUsersPage";
        public const string ACCOUNT_CHOICE_PAGE_KEY = "AccountChoicePage";
        public const string INFORMATIONS_PAGE_KEY = "InformationsPage";
        public const string REPORT_AN_ISSUE_PAGE_KEY = "ReportAnIssuePage";
        public const string CGU_PAGE_KEY = "CguPage";

        /// <summary>
        /// Every status update value begins with StatusUpdate; that prefix is what keeps Summary,
        /// ConfirmationCommons and ConfirmationAttachment apart from the status change keys of the
        /// same names further down.
        /// </summary>
        public const string STATUS_UPDATE_LEGAL_INFORMATION_PAGE_KEY = "StatusUpdateLegalInformationPage";
        public const string STATUS_UPDATE_CONSULTATION_PAGE_KEY = "StatusUpdateConsultationPage";
        /// <summary>
        /// The value is spelled Attachment, while the constant name is spelled ATTACHEMENT; text
        /// that refers to this page has to use the value's spelling.
        /// </summary>
        public const string STATUS_UPDATE_ATTACHEMENT_PAGE_KEY = "StatusUpdateAttachmentPage";
        public const string STATUS_UPDATE_QUESTIONS_PAGE_KEY = "StatusUpdateQuestionsPage";
        public const string STATUS_UPDATE_CONFIRMATION_COMMONS_PAGE_KEY = "StatusUpdateConfirmationCommonsPage";
        public const string STATUS_UPDATE_CONFIRMATION_ATTACHMENT_PAGE_KEY = "StatusUpdateConfirmationAttachmentPage";
        /// <summary>
        /// The value writes ISWorked with a capital S, as does the manage period key below; keep
        /// that casing wherever the key is matched as text.
        /// </summary>
        public const string STATUS_UPDATE_IS_WORKED_LIST_DETAIL_PAGE_KEY = "StatusUpdateISWorkedListDetailPage";
        public const string STATUS_UPDATE_TIME_PERIOD_DETAIL_PAGE_KEY = "StatusUpdateTimePeriodDetailPage";
        public const string STATUS_UPDATE_WORK_DETAIL_PAGE_KEY = "StatusUpdateWorkDetailPage";
        public const string STATUS_UPDATE_DATE_AND_REASON_DETAIL_PAGE_KEY = "StatusUpdateDateAndReasonDetailPage";
        public const string STATUS_UPDATE_DATE_DETAIL_PAGE_KEY = "StatusUpdateDateDetailPage";
        public const string STATUS_UPDATE_SUMMARY_PAGE_KEY = "StatusUpdateSummaryPage";
        public const string STATUS_UPDATE_INCOHERENCE_PAGE_KEY = "StatusUpdateIncoherencePage";
        /// <summary>
        /// The value ends in ValidationErrorPage, singular, although the constant name says ERRORS.
        /// </summary>
        public const string STATUS_UPDATE_VALIDATION_ERRORS_PAGE_KEY = "StatusUpdateValidationErrorPage";
        public const string STATUS_UPDATE_MANAGE_IS_WORKED_PERIOD_PAGE_KEY = "StatusUpdateManageISWorkedPeriodPage";
        public const string STATUS_UPDATE_CALENDAR_LIST_PAGE_KEY = "StatusUpdateCalendarListPage";
        public const string STATUS_UPDATE_MANAGE_MY_CALENDAR_PAGE_KEY = "StatusUpdateManageMyCalendarPage";

        /// <summary>
        /// Compensation has a main key and two sub keys, one for payments and one for debts.
        /// </summary>
        public const string COMPENSATION_PAGE_KEY = "CompensationPage";
        public const string COMPENSATION_PAYMENTS_PAGE_KEY = "CompensationPaymentsPage";
        public const string COMPENSATION_DEBTS_PAGE_KEY = "CompensationDebtsPage";

        /// <summary>
        /// Not a page key but a PDF file name; it is the one value here in lower case with
        /// underscores and a file extension, so it does not belong among the keys when they are
        /// listed or matched.
        /// </summary>
        public const string SUMMARY_PDF_FILE_NAME = "recapitulatif_actualisation.pdf";

        /// <summary>
        /// Attestation keys: a list, three kinds of attestation page (simple, with a period,
        /// withholding tax) and a confirmation.
        /// </summary>
        public const string ATTESTATIONS_LIST_PAGE_KEY = "AttestationsListPage";
        public const string ATTESTATIONS_SIMPLE_PAGE_KEY = "AttestationsSimplePage";
        public const string ATTESTATIONS_WITH_PERIOD_PAGE_KEY = "AttestationsWithPeriodPage";
        public const string ATTESTATIONS_WITHHOLDING_TAX_PAGE_KEY = "AttestationsWithholdingTaxPage";
        public const string ATTESTATIONS_CONFIRMATION_PAGE_KEY = "AttestationsConfirmationPage";

        /// <summary>
        /// Status change values share the StatusChange prefix; the absence flow has both an
        /// introduction key and a declaration key.
        /// </summary>
        public const string STATUS_CHANGE_LIST_PAGE_KEY = "StatusChangeListPage";
        public const string STATUS_CHANGE_RETIREMENT_DEPARTURE_DECLARATION_PAGE_KEY = "StatusChangeRetirementDepartureDeclarationPage";
        public const string STATUS_CHANGE_RETURN_TO_WORK_DECLARATION_PAGE_KEY = "StatusChangeReturnToWorkDeclarationPage";
        public const string STATUS_CHANGE_SINGLE_PERIOD_DECLARATION_PAGE_KEY = "StatusChangeSinglePeriodDeclarationPage";
        public const string STATUS_CHANGE_ABSENCE_DECLARATION_PAGE_KEY = "StatusChangeAbsenceDeclarationPage";
        public const string STATUS_CHANGE_ABSENCE_INTRODUCTION_PAGE_KEY = "StatusChangeAbsenceIntroductionPage";
        public const string STATUS_CHANGE_SUMMARY_PAGE_KEY = "StatusChangeSummaryPage";
        public const string STATUS_CHANGE_CONFIRMATION_COMMONS_PAGE_KEY = "StatusChangeConfirmationCommonsPage";
        /// <summary>
        /// The value ends in ConfirmationAttachmnetPage, with that letter order, unlike its status
        /// update counterpart; text that refers to this page has to match it exactly.
        /// </summary>
        public const string STATUS_CHANGE_CONFIRMATION_ATTACHMENT_PAGE_KEY = "StatusChangeConfirmationAttachmnetPage";

        /// <summary>
        /// Mail has a main key and a filter key.
        /// </summary>
        public const string MAIL_PAGE_KEY = "MailPage";
        public const string MAIL_FILTER_PAGE_KEY = "MailFilterPage";

        /// <summary>
        /// Twelve upload keys, every value starting with Upload; two of them name document type
        /// pages, one for status update and change, one for allocation requests.
        /// </summary>
        public const string UPLOAD_LIST_PAGE_KEY = "UploadListPage";
        public const string UPLOAD_SELECTION_LIST_PAGE_KEY = "UploadSelectionListPage";
        public const string UPLOAD_CONFIRMATION_PAGE_KEY = "UploadConfirmationPage";
        public const string UPLOAD_FILE_PREVIEW_PAGE_KEY = "UploadFilePreviewPage";
        public const string UPLOAD_INTRODUCTION_PAGE_KEY = "UploadIntroductionPage";
        public const string UPLOAD_DETAIL_PAGE_KEY = "UploadDetailPage";
        public const string UPLOAD_STATUS_UPDATE_AND_CHANGE_DOC_TYPE_PAGE_KEY = "UploadStatusUpdateAndChangeDocTypePage";
        public const string UPLOAD_ALLOCATION_REQUEST_DOC_TYPE_PAGE_KEY = "UploadAllocationRequestDocTypePage";
        public const string UPLOAD_CONTEXT_SELECTION_PAGE_KEY = "UploadContextSelectionPage";
        public const string UPLOAD_CONTEXT_LOADING_PAGE_KEY = "UploadContextLoadingPage";
        public const string UPLOAD_PREVIEW_PAGE_KEY = "UploadPreviewPage";
        public const string UPLOAD_PROGRESS_PAGE_KEY = "UploadProgressPage";

        public const string NOTIFICATIONS_CONSENT_PAGE_KEY = "NotificationsConsentPage";

        /// <summary>
        /// Agency keys for place search, the agency list, the map and one agency's details.
        /// </summary>
        public const string AGENCY_SEARCH_PLACE_PAGE_KEY = "AgencySearchPlacePage";
        public const string AGENCY_LIST_PAGE_KEY = "AgencyListPage";
        public const string AGENCY_MAP_PAGE_KEY = "AgencyMapPage";
        public const string AGENCY_DETAILS_PAGE_KEY = "AgencyDetailsPage";

        /// <summary>
        /// Agent keys: the agent page and an agent mail page.
        /// </summary>
        public const string AGENT_PAGE_KEY = "AgentPage";
        public const string AGENT_MAIL_PAGE_KEY = "AgentMailPage";

        /// <summary>
        /// PRDVL values drop the PRDVL prefix, so SummaryPage here stays distinct from the status
        /// update, status change and enriched actualization summary keys only because those carry
        /// their own prefixes.
        /// </summary>
        public const string PRDVL_CHECK_USER_CONTACT_INFO_PAGE_KEY = "CheckUserContactInfoPage";
        public const string PRDVL_DEAF_HELPER_PAGE_KEY = "DeafHelperPage";
        public const string PRDVL_SUBJECTS_PAGE_KEY = "SubjectsPage";
        public const string PRDVL_CLOSED_SUBJECT_PAGE_KEY = "ClosedSubjectPage";
        /// <summary>
        /// Both name and value break the pattern: the constant lacks PAGE, and the value,
        /// AppointmentTypePage, lacks Choice.
        /// </summary>
        public const string PRDVL_APPOINTMENT_TYPE_CHOICE_KEY = "AppointmentTypePage";
        public const string PRDVL_TIME_SLOT_OR_AGENCY_CHOICE_PAGE_KEY = "TimeSlotOrAgencyChoicePage";
        public const string PRDVL_VISIO_PREREQUISITE_PAGE_KEY = "VisioPrerequisitePage";
        public const string PRDVL_COMMENT_APPOINTMENT_PAGE_KEY = "CommentAppointmentPage";
        public const string PRDVL_SUMMARY_PAGE_KEY = "SummaryPage";
        public const string PRDVL_APPOINTMENT_CONFIRMATION_PAGE_KEY = "AppointmentConfirmationPage";
        public const string PRDVL_APPOINTMENT_DETAILS_PAGE_KEY = "AppointmentDetailsPage";

        /// <summary>
        /// Back to work simulator keys, one for the declaration and one for the result.
        /// </summary>
        public const string BACK_TO_WORK_SIMULATOR_DECLARATION_PAGE_KEY = "BackToWorkSimulatorDeclarationPage";
        public const string BACK_TO_WORK_SIMULATOR_RESULT_PAGE_KEY = "BackToWorkSimulatorResultPage";

        /// <summary>
        /// PIN code keys cover create, confirm and verify. The two auth mode keys put the mode
        /// first in their values, as in FingerprintModeSelectionPage, the reverse of their constant
        /// names.
        /// </summary>
        public const string PINCODE_CREATE_PAGE_KEY = "PinCodeCreatePage";
        public const string PINCODE_CONFIRM_CREATE_PAGE_KEY = "PinCodeConfirmCreatePage";
        public const string PINCODE_VERIFY_PAGE_KEY = "PinCodeVerifyPage";
        public const string AUTH_MODE_SELECTION_FINGERPRINT_PAGE_KEY = "FingerprintModeSelectionPage";
        public const string AUTH_MODE_SELECTION_PINCODE_PAGE_KEY = "PinCodeModeSelectionPage";

        /// <summary>
        /// Document scanner keys for the photo and its preview.
        /// </summary>
        public const string DOCUMENT_SCANNER_PHOTO_PAGE_KEY = "DocumentScannerPhotoPage";
        public const string DOCUMENT_SCANNER_PREVIEW_PHOTO_PAGE_KEY = "DocumentScannerPreviewPhotoPage";

        /// <summary>
        /// From here on, enriched actualization keys are interleaved with DAC keys; the two groups
        /// use different value prefixes, EnrichedActualization and Dac.
        /// </summary>
        public const string ENRICHED_ACTUALIZATION_LEGAL_INFORMATIONS_PAGE_KEY =
            "EnrichedActualizationLegalInformationsPage";

        public const string ENRICHED_ACTUALIZATION_STEPS_PAGE_KEY = "EnrichedActualizationStepsPage";

        public const string ENRICHED_ACTUALIZATION_MY_ACTIVITIES_PAGE_KEY = "EnrichedActualizationMyActivitiesPage";

        public const string ENRICHED_ACTUALIZATION_MY_ACTIVITIES_PERIOD_PAGE_KEY =
            "EnrichedActualizationMyActivitiesPeriodPage";

        /// <summary>
        /// The only value ending in PageKey instead of Page.
        /// </summary>
        public const string DAC_PRELOADED_ACTIVITY_EDITION_PAGE_KEY = "DacPreloadedActivityEditionPageKey";
        public const string DAC_MY_ACTIVITIES_HELP_PAGE_KEY = "DacMyActivitiesHelpPage";

        public const string ENRICHED_ACTUALIZATION_INCOHERENCES_PAGE_KEY = "EnrichedActualizationIncoherencesPage";

        public const string ENRICHED_ACTUALIZATION_SPECIAL_SITUATIONS_PAGE_KEY =
            "EnrichedActualizationSpecialSituationsPage";

        public const string ENRICHED_ACTUALIZATION_TRAINING_AND_INTERNSHIP_PAGE_KEY =
            "EnrichedActualizationTrainingAndInternshipPage";

        /// <summary>
        /// DAC situation and preloaded leave keys; the maternity value is
        /// DacSituationMaternityPage, without the Leave that its constant name has.
        /// </summary>
        public const string DAC_SITUATION_SICK_LEAVE_PAGE_KEY = "DacSituationSickLeavePage";
        public const string DAC_PRELOADED_LEAVE_PAGE_KEY = "DacPreloadedLeavePage";
        public const string DAC_SITUATION_MATERNITY_LEAVE_PAGE_KEY = "DacSituationMaternityPage";

        public const string ENRICHED_ACTUALIZATION_DISABILITY_AND_RETIREMENT_PAGE_KEY =
            "EnrichedActualizationDisabilityAndRetirementPage";

        public const string DAC_PRELOADED_TRAINING_PAGE_KEY = "DacPreloadedTrainingPage";
        /// <summary>
        /// The value adds SpecialSituations, which the constant name leaves out:
        /// DacSpecialSituationsFilledTrainingPage.
        /// </summary>
        public const string DAC_FILLED_TRAINING_PAGE_KEY = "DacSpecialSituationsFilledTrainingPage";

        public const string ENRICHED_ACTUALIZATION_MAINTAIN_REGISTRATION_PAGE_KEY =
            "EnrichedActualizationMaintainRegistrationPage";

        public const string ENRICHED_ACTUALIZATION_SUMMARY_PAGE_KEY = "EnrichedActualizationSummaryPage";
        public const string ENRICHED_ACTUALIZATION_CONFIRMATION_PAGE_KEY = "EnrichedActualizationConfirmationPage";

        /// <summary>
        /// Job search keys for categories, questions and details.
        /// </summary>
        public const string DAC_MY_JOB_SEARCH_CATEGORIES_PAGE_KEY = "DacMyJobSearchCategoriesPage";
        public const string DAC_MY_JOB_SEARCH_QUESTIONS_PAGE_KEY = "DacMyJobSearchQuestionsPage";
        public const string DAC_MY_JOB_SEARCH_DETAILS_PAGE_KEY = "DacMyJobSearchDetailsPage";

        /// <summary>
        /// These ATTRIBUTES keys and the ATTRIBUTE keys below differ by one letter in both name and
        /// value, for example DacMyJobSearchAttributesTextPage against
        /// DacMyJobSearchAttributeTextPage. The plural set has seven kinds, including checkbox,
        /// default and number, which the singular set lacks.
        /// </summary>
        public const string DAC_MY_JOB_SEARCH_ATTRIBUTES_CHECKBOX_PAGE_KEY = "DacMyJobSearchAttributesCheckboxPage";
        public const string DAC_MY_JOB_SEARCH_ATTRIBUTES_DEFAULT_PAGE_KEY = "DacMyJobSearchAttributesDefaultPage";
        public const string DAC_MY_JOB_SEARCH_ATTRIBUTES_DOUBLE_TEXT_PAGE_KEY = "DacMyJobSearchAttributesDoubleTextPage";
        public const string DAC_MY_JOB_SEARCH_ATTRIBUTES_NUMBER_PAGE_KEY = "DacMyJobSearchAttributesNumberPage";
        public const string DAC_MY_JOB_SEARCH_ATTRIBUTES_PERIOD_PAGE_KEY = "DacMyJobSearchAttributesPeriodPage";
        public const string DAC_MY_JOB_SEARCH_ATTRIBUTES_TEXT_PAGE_KEY = "DacMyJobSearchAttributesTextPage";
        public const string DAC_MY_JOB_SEARCH_ATTRIBUTES_TEXT_PERIOD_PAGE_KEY = "DacMyJobSearchAttributesTextPeriodPage";

        /// <summary>
        /// The singular attribute keys cover four kinds: double text, period, text and text period.
        /// </summary>
        public const string DAC_MY_JOB_SEARCH_ATTRIBUTE_DOUBLE_TEXT_PAGE_KEY = "DacMyJobSearchAttributeDoubleTextPage";
        public const string DAC_MY_JOB_SEARCH_ATTRIBUTE_PERIOD_PAGE_KEY = "DacMyJobSearchAttributePeriodPage";
        public const string DAC_MY_JOB_SEARCH_ATTRIBUTE_TEXT_PAGE_KEY = "DacMyJobSearchAttributeTextPage";

        public const string DAC_MY_JOB_SEARCH_ATTRIBUTE_TEXT_PERIOD_PAGE_KEY =
            "DacMyJobSearchAttributeTextPeriodPage";

        /// <summary>
        /// Contestation keys for preloaded attributes cover the same four kinds as the singular
        /// attribute keys.
        /// </summary>
        public const string DAC_PRELOADED_ATTRIBUTE_TEXT_CONTESTATION_PAGE_KEY =
            "DacPreloadedAttributeTextContestationPage";

        public const string DAC_PRELOADED_ATTRIBUTE_PERIOD_CONTESTATION_PAGE_KEY =
            "DacPreloadedAttributePeriodContestationPage";

        public const string DAC_PRELOADED_ATTRIBUTE_TEXT_PERIOD_CONTESTATION_PAGE_KEY =
            "DacPreloadedAttributeTextPeriodContestationPage";

        public const string DAC_PRELOADED_ATTRIBUTE_DOUBLE_TEXT_CONTESTATION_PAGE_KEY =
            "DacPreloadedAttributeDoubleTextContestationPage";

        /// <summary>
        /// Remaining DAC keys: other actions, attachment confirmation, declaration consultation and
        /// suggestions.
        /// </summary>
        public const string DAC_MY_OTHER_ACTIONS_PAGE_KEY = "DacMyOtherActionsPage";
        public const string DAC_CONFIRMATION_ATTACHMENT_PAGE_KEY = "DacConfirmationAttachmentPage";
        public const string DAC_CONSULTATION_DECLARATION_PAGE_KEY = "DacConsultationDeclarationPage";
        public const string DAC_SUGGESTIONS_PAGE_KEY = "DacSuggestionsPage";

        public const string JOB_PROFILE_PAGE_KEY = "JobProfilePage";
    }
}

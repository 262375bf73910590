namespace prinevio.Sources.Res {
    public partial class AppResources {
        
        public static string UploadCameraOpeningErrorPopupButton {
            get {
                return ResourceManager.GetString("UploadCameraOpeningErrorPopupButton", resourceCulture);
            }
        }
        
        public static string UploadCameraOpeningErrorPopupMessage {
            get {
                return ResourceManager.GetString("UploadCameraOpeningErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string UploadCameraOpeningErrorPopupTitle {
            get {
                return ResourceManager.GetString("UploadCameraOpeningErrorPopupTitle", resourceCulture);
            }
        }
        
        public static string UploadConfirmationDoneButton {
            get {
                return ResourceManager.GetString("UploadConfirmationDoneButton", resourceCulture);
            }
        }
        
        public static string UploadConfirmationInformationLabel {
            get {
                return ResourceManager.GetString("UploadConfirmationInformationLabel", resourceCulture);
            }
        }
        
        public static string UploadConfirmationLabel {
            get {
                return ResourceManager.GetString("UploadConfirmationLabel", resourceCulture);
            }
        }
        
        public static string UploadConfirmationNewSentButton {
            get {
                return ResourceManager.GetString("UploadConfirmationNewSentButton", resourceCulture);
            }
        }
        
        public static string UploadConfirmationTitle {
            get {
                return ResourceManager.GetString("UploadConfirmationTitle", resourceCulture);
            }
        }
        
        public static string UploadContextHelpPopupMessage {
            get {
                return ResourceManager.GetString("UploadContextHelpPopupMessage", resourceCulture);
            }
        }
        
        public static string UploadContextHelpPopupOkButton {
            get {
                return ResourceManager.GetString("UploadContextHelpPopupOkButton", resourceCulture);
            }
        }
        
        public static string UploadContextHelpPopupTitle {
            get {
                return ResourceManager.GetString("UploadContextHelpPopupTitle", resourceCulture);
            }
        }
        
        public static string UploadContextSelectionCancelButton {
            get {
                return ResourceManager.GetString("UploadContextSelectionCancelButton", resourceCulture);
            }
        }
        
        public static string UploadContextSelectionChooseContextPopupMessage {
            get {
                return ResourceManager.GetString("UploadContextSelectionChooseContextPopupMessage", resourceCulture);
            }
        }
        
        public static string UploadContextSelectionChooseContextPopupTitle {
            get {
                return ResourceManager.GetString("UploadContextSelectionChooseContextPopupTitle", resourceCulture);
            }
        }
        
        public static string UploadContextSelectionFooterLabel {
            get {
                return ResourceManager.GetString("UploadContextSelectionFooterLabel", resourceCulture);
            }
        }
        
        public static string UploadContextSelectionNextButton {
            get {
                return ResourceManager.GetString("UploadContextSelectionNextButton", resourceCulture);
            }
        }
        
        public static string UploadContextSelectionTitle {
            get {
                return ResourceManager.GetString("UploadContextSelectionTitle", resourceCulture);
            }
        }
        
        public static string UploadContextSelectionWhichContextLabel {
            get {
                return ResourceManager.GetString("UploadContextSelectionWhichContextLabel", resourceCulture);
            }
        }
        
        public static string UploadConversionInprogressLabel {
            get {
                return ResourceManager.GetString("UploadConversionInprogressLabel", resourceCulture);
            }
        }
        
        public static string UploadConvertionFailedErrorPopupButton {
            get {
                return ResourceManager.GetString("UploadConvertionFailedErrorPopupButton", resourceCulture);
            }
        }
        
        public static string UploadConvertionFailedErrorPopupMessage {
            get {
                return ResourceManager.GetString("UploadConvertionFailedErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string UploadConvertionFailedErrorPopupTitle {
            get {
                return ResourceManager.GetString("UploadConvertionFailedErrorPopupTitle", resourceCulture);
            }
        }
        
        public static string UploadDeleteFileConfirmationPopupCancelButton {
            get {
                return ResourceManager.GetString("UploadDeleteFileConfirmationPopupCancelButton", resourceCulture);
            }
        }
        
        public static string UploadDeleteFileConfirmationPopupMessage {
            get {
                return ResourceManager.GetString("UploadDeleteFileConfirmationPopupMessage", resourceCulture);
            }
        }
        
        public static string UploadDeleteFileConfirmationPopupOkButton {
            get {
                return ResourceManager.GetString("UploadDeleteFileConfirmationPopupOkButton", resourceCulture);
            }
        }
        
        public static string UploadDeleteFileConfirmationPopupReplaceButton {
            get {
                return ResourceManager.GetString("UploadDeleteFileConfirmationPopupReplaceButton", resourceCulture);
            }
        }
        
        public static string UploadDeleteFileConfirmationPopupTitle {
            get {
                return ResourceManager.GetString("UploadDeleteFileConfirmationPopupTitle", resourceCulture);
            }
        }
        
        public static string UploadDetailArchiveButton {
            get {
                return ResourceManager.GetString("UploadDetailArchiveButton", resourceCulture);
            }
        }
        
        public static string UploadDetailArchivedLabel {
            get {
                return ResourceManager.GetString("UploadDetailArchivedLabel", resourceCulture);
            }
        }
        
        public static string UploadDetailArchivedToast {
            get {
                return ResourceManager.GetString("UploadDetailArchivedToast", resourceCulture);
            }
        }
        
        public static string UploadDetailCannotResendDocumentPopupCloseButton {
            get {
                return ResourceManager.GetString("UploadDetailCannotResendDocumentPopupCloseButton", resourceCulture);
            }
        }
        
        public static string UploadDetailCannotResendDocumentPopupMessage {
            get {
                return ResourceManager.GetString("UploadDetailCannotResendDocumentPopupMessage", resourceCulture);
            }
        }
        
        public static string UploadDetailCannotResendDocumentPopupOpenUrlButton {
            get {
                return ResourceManager.GetString("UploadDetailCannotResendDocumentPopupOpenUrlButton", resourceCulture);
            }
        }
        
        public static string UploadDetailCannotResendDocumentPopupTitle {
            get {
                return ResourceManager.GetString("UploadDetailCannotResendDocumentPopupTitle", resourceCulture);
            }
        }
        
        public static string UploadDetailComplementaryInformationLabel {
            get {
                return ResourceManager.GetString("UploadDetailComplementaryInformationLabel", resourceCulture);
            }
        }
        
        public static string UploadDetailConfirmArchiveDocumentPopupCancelButton {
            get {
                return ResourceManager.GetString("UploadDetailConfirmArchiveDocumentPopupCancelButton", resourceCulture);
            }
        }
        
        public static string UploadDetailConfirmArchiveDocumentPopupMessage {
            get {
                return ResourceManager.GetString("UploadDetailConfirmArchiveDocumentPopupMessage", resourceCulture);
            }
        }
        
        public static string UploadDetailConfirmArchiveDocumentPopupOkButton {
            get {
                return ResourceManager.GetString("UploadDetailConfirmArchiveDocumentPopupOkButton", resourceCulture);
            }
        }
        
        public static string UploadDetailConfirmArchiveDocumentPopupTitle {
            get {
                return ResourceManager.GetString("UploadDetailConfirmArchiveDocumentPopupTitle", resourceCulture);
            }
        }
        
        public static string UploadDetailContextLabel {
            get {
                return ResourceManager.GetString("UploadDetailContextLabel", resourceCulture);
            }
        }
        
        public static string UploadDetailHaveToResendMessage {
            get {
                return ResourceManager.GetString("UploadDetailHaveToResendMessage", resourceCulture);
            }
        }
        
        public static string UploadDetailHelpStatusRejectedDocumentOutsidePerimeterMessage {
            get {
                return ResourceManager.GetString("UploadDetailHelpStatusRejectedDocumentOutsidePerimeterMessage", resourceCulture);
            }
        }
        
        public static string UploadDetailHelpStatusRejectedDocumentUnreadableMessage {
            get {
                return ResourceManager.GetString("UploadDetailHelpStatusRejectedDocumentUnreadableMessage", resourceCulture);
            }
        }
        
        public static string UploadDetailHelpStatusRejectedJustificatoryMultipleMessage {
            get {
                return ResourceManager.GetString("UploadDetailHelpStatusRejectedJustificatoryMultipleMessage", resourceCulture);
            }
        }
        
        public static string UploadDetailHelpStatusRejectedMaintainingAppealDecisionMessage {
            get {
                return ResourceManager.GetString("UploadDetailHelpStatusRejectedMaintainingAppealDecisionMessage", resourceCulture);
            }
        }
        
        public static string UploadDetailHelpStatusRejectedNotWorkableDocumentMessage {
            get {
                return ResourceManager.GetString("UploadDetailHelpStatusRejectedNotWorkableDocumentMessage", resourceCulture);
            }
        }
        
        public static string UploadDetailHelpStatusRejectedOutOfTimeMessage {
            get {
                return ResourceManager.GetString("UploadDetailHelpStatusRejectedOutOfTimeMessage", resourceCulture);
            }
        }
        
        public static string UploadDetailHelpStatusRejectedUnexcusedAbsenceMessage {
            get {
                return ResourceManager.GetString("UploadDetailHelpStatusRejectedUnexcusedAbsenceMessage", resourceCulture);
            }
        }
        
        public static string UploadDetailResendButton {
            get {
                return ResourceManager.GetString("UploadDetailResendButton", resourceCulture);
            }
        }
        
        public static string UploadDetailChannelLabel {
            get {
                return ResourceManager.GetString("UploadDetailChannelLabel", resourceCulture);
            }
        }
        
        public static string UploadDetailShowPdfButton {
            get {
                return ResourceManager.GetString("UploadDetailShowPdfButton", resourceCulture);
            }
        }
        
        public static string UploadDetailTitle {
            get {
                return ResourceManager.GetString("UploadDetailTitle", resourceCulture);
            }
        }
        
        public static string UploadDetailTypeLabel {
            get {
                return ResourceManager.GetString("UploadDetailTypeLabel", resourceCulture);
            }
        }
        
        public static string UploadFilePreviewOpenDocumentButtonLabel {
            get {
                return ResourceManager.GetString("UploadFilePreviewOpenDocumentButtonLabel", resourceCulture);
            }
        }
        
        public static string UploadFilePreviewOpenDocumentLabel {
            get {
                return ResourceManager.GetString("UploadFilePreviewOpenDocumentLabel", resourceCulture);
            }
        }
        
        public static string UploadFilePreviewUnavailableLabel {
            get {
                return ResourceManager.GetString("UploadFilePreviewUnavailableLabel", resourceCulture);
            }
        }
        
        public static string UploadGetDocumentTechnicalErrorPopupButton {
            get {
                return ResourceManager.GetString("UploadGetDocumentTechnicalErrorPopupButton", resourceCulture);
            }
        }
        
        public static string UploadGetDocumentTechnicalErrorPopupMessage {
            get {
                return ResourceManager.GetString("UploadGetDocumentTechnicalErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string UploadGetDocumentTechnicalErrorPopupTitle {
            get {
                return ResourceManager.GetString("UploadGetDocumentTechnicalErrorPopupTitle", resourceCulture);
            }
        }
        
        public static string UploadInprogressLabel {
            get {
                return ResourceManager.GetString("UploadInprogressLabel", resourceCulture);
            }
        }
        
        public static string UploadIntroductionAllocationRequestNumberSendingItemText {
            get {
                return ResourceManager.GetString("UploadIntroductionAllocationRequestNumberSendingItemText", resourceCulture);
            }
        }
        
        public static string UploadIntroductionCancelButton {
            get {
                return ResourceManager.GetString("UploadIntroductionCancelButton", resourceCulture);
            }
        }
        
        public static string UploadIntroductionContentItemText {
            get {
                return ResourceManager.GetString("UploadIntroductionContentItemText", resourceCulture);
            }
        }
        
        public static string UploadIntroductionLisibilityItemText {
            get {
                return ResourceManager.GetString("UploadIntroductionLisibilityItemText", resourceCulture);
            }
        }
        
        public static string UploadIntroductionNextButton {
            get {
                return ResourceManager.GetString("UploadIntroductionNextButton", resourceCulture);
            }
        }
        
        public static string UploadIntroductionNumberSendingItemText {
            get {
                return ResourceManager.GetString("UploadIntroductionNumberSendingItemText", resourceCulture);
            }
        }
        
        public static string UploadIntroductionSubtitle {
            get {
                return ResourceManager.GetString("UploadIntroductionSubtitle", resourceCulture);
            }
        }
        
        public static string UploadIntroductionTitle {
            get {
                return ResourceManager.GetString("UploadIntroductionTitle", resourceCulture);
            }
        }
        
        public static string UploadIntroductionTypeItemText {
            get {
                return ResourceManager.GetString("UploadIntroductionTypeItemText", resourceCulture);
            }
        }
        
        public static string UploadIntroductionTypeItemTitle {
            get {
                return ResourceManager.GetString("UploadIntroductionTypeItemTitle", resourceCulture);
            }
        }
        
        public static string UploadListArchivedTabLabel {
            get {
                return ResourceManager.GetString("UploadListArchivedTabLabel", resourceCulture);
            }
        }
        
        public static string UploadListHelpPopupMessage {
            get {
                return ResourceManager.GetString("UploadListHelpPopupMessage", resourceCulture);
            }
        }
        
        public static string UploadListHelpPopupOkButton {
            get {
                return ResourceManager.GetString("UploadListHelpPopupOkButton", resourceCulture);
            }
        }
        
        public static string UploadListHelpPopupTitle {
            get {
                return ResourceManager.GetString("UploadListHelpPopupTitle", resourceCulture);
            }
        }
        
        public static string UploadListMoreResultsLabel {
            get {
                return ResourceManager.GetString("UploadListMoreResultsLabel", resourceCulture);
            }
        }
        
        public static string UploadListSentButton {
            get {
                return ResourceManager.GetString("UploadListSentButton", resourceCulture);
            }
        }
        
        public static string UploadListSentTabLabel {
            get {
                return ResourceManager.GetString("UploadListSentTabLabel", resourceCulture);
            }
        }
        
        public static string UploadListTitle {
            get {
                return ResourceManager.GetString("UploadListTitle", resourceCulture);
            }
        }
        
        public static string UploadPreviewBackToEditPopupCancelButton {
            get {
                return ResourceManager.GetString("UploadPreviewBackToEditPopupCancelButton", resourceCulture);
            }
        }
        
        public static string UploadPreviewBackToEditPopupMessage {
            get {
                return ResourceManager.GetString("UploadPreviewBackToEditPopupMessage", resourceCulture);
            }
        }
        
        public static string UploadPreviewBackToEditPopupOkButton {
            get {
                return ResourceManager.GetString("UploadPreviewBackToEditPopupOkButton", resourceCulture);
            }
        }
        
        public static string UploadPreviewBackToEditPopupTitle {
            get {
                return ResourceManager.GetString("UploadPreviewBackToEditPopupTitle", resourceCulture);
            }
        }
        
        public static string UploadPreviewConfirmationCheckbox {
            get {
                return ResourceManager.GetString("UploadPreviewConfirmationCheckbox", resourceCulture);
            }
        }
        
        public static string UploadPreviewContentTitle {
            get {
                return ResourceManager.GetString("UploadPreviewContentTitle", resourceCulture);
            }
        }
        
        public static string UploadPreviewDescriptionText {
            get {
                return ResourceManager.GetString("UploadPreviewDescriptionText", resourceCulture);
            }
        }
        
        public static string UploadPreviewEditButton {
            get {
                return ResourceManager.GetString("UploadPreviewEditButton", resourceCulture);
            }
        }
        
        public static string UploadPreviewMainOneFileText {
            get {
                return ResourceManager.GetString("UploadPreviewMainOneFileText", resourceCulture);
            }
        }
        
        public static string UploadPreviewMainText {
            get {
                return ResourceManager.GetString("UploadPreviewMainText", resourceCulture);
            }
        }
        
        public static string UploadPreviewOpenDocButton {
            get {
                return ResourceManager.GetString("UploadPreviewOpenDocButton", resourceCulture);
            }
        }
        
        public static string UploadPreviewTitle {
            get {
                return ResourceManager.GetString("UploadPreviewTitle", resourceCulture);
            }
        }
        
        public static string UploadPreviewValidateButton {
            get {
                return ResourceManager.GetString("UploadPreviewValidateButton", resourceCulture);
            }
        }
        
        public static string UploadPreviewValidateErrorPopupButton {
            get {
                return ResourceManager.GetString("UploadPreviewValidateErrorPopupButton", resourceCulture);
            }
        }
        
        public static string UploadPreviewValidateErrorPopupMessage {
            get {
                return ResourceManager.GetString("UploadPreviewValidateErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string UploadPreviewValidateErrorPopupTitle {
            get {
                return ResourceManager.GetString("UploadPreviewValidateErrorPopupTitle", resourceCulture);
            }
        }
        
        public static string UploadProgressPageAbordUploadPopupCancelButton {
            get {
                return ResourceManager.GetString("UploadProgressPageAbordUploadPopupCancelButton", resourceCulture);
            }
        }
        
        public static string UploadProgressPageAbordUploadPopupMessage {
            get {
                return ResourceManager.GetString("UploadProgressPageAbordUploadPopupMessage", resourceCulture);
            }
        }
        
        public static string UploadProgressPageAbordUploadPopupOkButton {
            get {
                return ResourceManager.GetString("UploadProgressPageAbordUploadPopupOkButton", resourceCulture);
            }
        }
        
        public static string UploadProgressPageAbordUploadPopupTitle {
            get {
                return ResourceManager.GetString("UploadProgressPageAbordUploadPopupTitle", resourceCulture);
            }
        }
        
        public static string UploadProgressPageCancelButton {
            get {
                return ResourceManager.GetString("UploadProgressPageCancelButton", resourceCulture);
            }
        }
        
        public static string UploadProgressPageTitle {
            get {
                return ResourceManager.GetString("UploadProgressPageTitle", resourceCulture);
            }
        }
        
        public static string UploadSelectionListAddFileLabel {
            get {
                return ResourceManager.GetString("UploadSelectionListAddFileLabel", resourceCulture);
            }
        }
        
        public static string UploadSelectionListAddPageLabel {
            get {
                return ResourceManager.GetString("UploadSelectionListAddPageLabel", resourceCulture);
            }
        }
        
        public static string UploadSelectionListAddPagePopupCancelButton {
            get {
                return ResourceManager.GetString("UploadSelectionListAddPagePopupCancelButton", resourceCulture);
            }
        }
        
        public static string UploadSelectionListAddPagePopupMessage {
            get {
                return ResourceManager.GetString("UploadSelectionListAddPagePopupMessage", resourceCulture);
            }
        }
        
        public static string UploadSelectionListAddPagePopupOkButton {
            get {
                return ResourceManager.GetString("UploadSelectionListAddPagePopupOkButton", resourceCulture);
            }
        }
        
        public static string UploadSelectionListAddPagePopupTitle {
            get {
                return ResourceManager.GetString("UploadSelectionListAddPagePopupTitle", resourceCulture);
            }
        }
        
        public static string UploadSelectionListAllocationRequestSubTitle {
            get {
                return ResourceManager.GetString("UploadSelectionListAllocationRequestSubTitle", resourceCulture);
            }
        }
        
        public static string UploadSelectionListCancelButton {
            get {
                return ResourceManager.GetString("UploadSelectionListCancelButton", resourceCulture);
            }
        }
        
        public static string UploadSelectionListFilesCountLabel {
            get {
                return ResourceManager.GetString("UploadSelectionListFilesCountLabel", resourceCulture);
            }
        }
        
        public static string UploadSelectionListFilesMandatoryErrorMessage {
            get {
                return ResourceManager.GetString("UploadSelectionListFilesMandatoryErrorMessage", resourceCulture);
            }
        }
        
        public static string UploadSelectionListFilesMaxErrorMessage {
            get {
                return ResourceManager.GetString("UploadSelectionListFilesMaxErrorMessage", resourceCulture);
            }
        }
        
        public static string UploadSelectionListFilesMaxLenghtErrorMessage {
            get {
                return ResourceManager.GetString("UploadSelectionListFilesMaxLenghtErrorMessage", resourceCulture);
            }
        }
        
        public static string UploadSelectionListFilesSizetLabel {
            get {
                return ResourceManager.GetString("UploadSelectionListFilesSizetLabel", resourceCulture);
            }
        }
        
        public static string UploadSelectionListOkButton {
            get {
                return ResourceManager.GetString("UploadSelectionListOkButton", resourceCulture);
            }
        }
        
        public static string UploadSelectionListRenameFieldInvalidErrorMessage {
            get {
                return ResourceManager.GetString("UploadSelectionListRenameFieldInvalidErrorMessage", resourceCulture);
            }
        }
        
        public static string UploadSelectionListRenameFieldLabel {
            get {
                return ResourceManager.GetString("UploadSelectionListRenameFieldLabel", resourceCulture);
            }
        }
        
        public static string UploadSelectionListRenameFieldMandatoryErrorMessage {
            get {
                return ResourceManager.GetString("UploadSelectionListRenameFieldMandatoryErrorMessage", resourceCulture);
            }
        }
        
        public static string UploadSelectionListRenameFieldMaxErrorMessage {
            get {
                return ResourceManager.GetString("UploadSelectionListRenameFieldMaxErrorMessage", resourceCulture);
            }
        }
        
        public static string UploadSelectionListRenameFieldPlaceholder {
            get {
                return ResourceManager.GetString("UploadSelectionListRenameFieldPlaceholder", resourceCulture);
            }
        }
        
        public static string UploadSelectionListStatusUpdateOrStatusChangeSubTitle {
            get {
                return ResourceManager.GetString("UploadSelectionListStatusUpdateOrStatusChangeSubTitle", resourceCulture);
            }
        }
        
        public static string UploadSelectionListTitle {
            get {
                return ResourceManager.GetString("UploadSelectionListTitle", resourceCulture);
            }
        }
        
        public static string UploadSentListNoResultLabel {
            get {
                return ResourceManager.GetString("UploadSentListNoResultLabel", resourceCulture);
            }
        }
        
        public static string UploadSentListNoResultSubLabel {
            get {
                return ResourceManager.GetString("UploadSentListNoResultSubLabel", resourceCulture);
            }
        }
        
        public static string UploadSourceActionFilesItem {
            get {
                return ResourceManager.GetString("UploadSourceActionFilesItem", resourceCulture);
            }
        }
        
        public static string UploadSourceActionGalleryItem {
            get {
                return ResourceManager.GetString("UploadSourceActionGalleryItem", resourceCulture);
            }
        }
        
        public static string UploadSourceActionLensItem {
            get {
                return ResourceManager.GetString("UploadSourceActionLensItem", resourceCulture);
            }
        }
        
        public static string UploadSourceActionTitle {
            get {
                return ResourceManager.GetString("UploadSourceActionTitle", resourceCulture);
            }
        }
        
        public static string UploadSourceActionUnsupportedFormatMessage {
            get {
                return ResourceManager.GetString("UploadSourceActionUnsupportedFormatMessage", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeCancelButton {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeCancelButton", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeContextFieldMandatoryErrorMessage {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeContextFieldMandatoryErrorMessage", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeDocTypeFieldMandatoryErrorMessage {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeDocTypeFieldMandatoryErrorMessage", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeEmployerField {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeEmployerField", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeEmployerFieldInvalidErrorMessage {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeEmployerFieldInvalidErrorMessage", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeEmployerFieldMaxErrorMessage {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeEmployerFieldMaxErrorMessage", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeEmployerPlaceholder {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeEmployerPlaceholder", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeNextButton {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeNextButton", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeSalaryMonthField {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeSalaryMonthField", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeSalaryMonthPlaceholder {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeSalaryMonthPlaceholder", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeSituationField {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeSituationField", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeSituationFieldMandatoryErrorMessage {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeSituationFieldMandatoryErrorMessage", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeSituationFieldPageTitle {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeSituationFieldPageTitle", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeSituationPlaceholder {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeSituationPlaceholder", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeSubTitle {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeSubTitle", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeSubTitleLink {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeSubTitleLink", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeTitle {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeTitle", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeTypeDocumentPlaceholder {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeTypeDocumentPlaceholder", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeTypeField {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeTypeField", resourceCulture);
            }
        }
        
        public static string UploadStatusUpdateAndChangeDocTypeTypeFieldPageTitle {
            get {
                return ResourceManager.GetString("UploadStatusUpdateAndChangeDocTypeTypeFieldPageTitle", resourceCulture);
            }
        }
        
        public static string UploadTakePhotoNotSupportedErrorPopupButton {
            get {
                return ResourceManager.GetString("UploadTakePhotoNotSupportedErrorPopupButton", resourceCulture);
            }
        }
        
        public static string UploadTakePhotoNotSupportedErrorPopupMessage {
            get {
                return ResourceManager.GetString("UploadTakePhotoNotSupportedErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string UploadTakePhotoNotSupportedErrorPopupTitle {
            get {
                return ResourceManager.GetString("UploadTakePhotoNotSupportedErrorPopupTitle", resourceCulture);
            }
        }
        
        public static string WebServiceStatusUpdateFiled_cachetsXX {
            get {
                return ResourceManager.GetString("WebServiceStatusUpdateFiled_cachetsXX", resourceCulture);
            }
        }
        
        public static string WebServiceStatusUpdateFiled_dateDebutMaladie {
            get {
                return ResourceManager.GetString("WebServiceStatusUpdateFiled_dateDebutMaladie", resourceCulture);
            }
        }
        
        public static string WebServiceStatusUpdateFiled_dateDebutMaternite {
            get {
                return ResourceManager.GetString("WebServiceStatusUpdateFiled_dateDebutMaternite", resourceCulture);
            }
        }
        
        public static string WebServiceStatusUpdateFiled_dateDebutStage {
            get {
                return ResourceManager.GetString("WebServiceStatusUpdateFiled_dateDebutStage", resourceCulture);
            }
        }
        
        public static string WebServiceStatusUpdateFiled_dateFinMaladie {
            get {
                return ResourceManager.GetString("WebServiceStatusUpdateFiled_dateFinMaladie", resourceCulture);
            }
        }
        
        public static string WebServiceStatusUpdateFiled_dateFinRech {
            get {
                return ResourceManager.GetString("WebServiceStatusUpdateFiled_dateFinRech", resourceCulture);
            }
        }
        
        public static string WebServiceStatusUpdateFiled_dateFinStage {
            get {
                return ResourceManager.GetString("WebServiceStatusUpdateFiled_dateFinStage", resourceCulture);
            }
        }
        
        public static string WebServiceStatusUpdateFiled_dateInvalidite {
            get {
                return ResourceManager.GetString("WebServiceStatusUpdateFiled_dateInvalidite", resourceCulture);
            }
        }
        
        public static string WebServiceStatusUpdateFiled_dateRetraite {
            get {
                return ResourceManager.GetString("WebServiceStatusUpdateFiled_dateRetraite", resourceCulture);
            }
        }
        
        public static string WebServiceStatusUpdateFiled_debutXX {
            get {
                return ResourceManager.GetString("WebServiceStatusUpdateFiled_debutXX", resourceCulture);
            }
        }
        
        public static string WebServiceStatusUpdateFiled_employeurXX {
            get {
                return ResourceManager.GetString("WebServiceStatusUpdateFiled_employeurXX", resourceCulture);
            }
        }
        
        public static string WebServiceStatusUpdateFiled_finXX {
            get {
                return ResourceManager.GetString("WebServiceStatusUpdateFiled_finXX", resourceCulture);
            }
        }
        
        public static string WebServiceStatusUpdateFiled_heuresXX {
            get {
                return ResourceManager.GetString("WebServiceStatusUpdateFiled_heuresXX", resourceCulture);
            }
        }
        
        public static string WebServiceStatusUpdateFiled_montSalaire {
            get {
                return ResourceManager.GetString("WebServiceStatusUpdateFiled_montSalaire", resourceCulture);
            }
        }
        
        public static string WebServiceStatusUpdateFiled_motifFinRech {
            get {
                return ResourceManager.GetString("WebServiceStatusUpdateFiled_motifFinRech", resourceCulture);
            }
        }
        
        public static string WebServiceStatusUpdateFiled_nbHeuresTrav {
            get {
                return ResourceManager.GetString("WebServiceStatusUpdateFiled_nbHeuresTrav", resourceCulture);
            }
        }
        
        public static string WebServiceStatusUpdateFiled_remunerationXX {
            get {
                return ResourceManager.GetString("WebServiceStatusUpdateFiled_remunerationXX", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationLegalInformationsPageTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationLegalInformationsPageTitle", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationLegalInformationsValidateButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationLegalInformationsValidateButton", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationLegalInformationsCancelButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationLegalInformationsCancelButton", resourceCulture);
            }
        }
    }
}

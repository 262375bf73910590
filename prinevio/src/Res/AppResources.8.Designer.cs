namespace prinevio.Sources.Res {
    public partial class AppResources {
        
        public static string EnrichedActualizationLegalInformationsPreloadedData {
            get {
                return ResourceManager.GetString("EnrichedActualizationLegalInformationsPreloadedData", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationLegalInformationsWarning {
            get {
                return ResourceManager.GetString("EnrichedActualizationLegalInformationsWarning", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationLegalInformationsContent {
            get {
                return ResourceManager.GetString("EnrichedActualizationLegalInformationsContent", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationLegalInformationsContent2 {
            get {
                return ResourceManager.GetString("EnrichedActualizationLegalInformationsContent2", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationLegalInformationsEntertainmentWorkerContent {
            get {
                return ResourceManager.GetString("EnrichedActualizationLegalInformationsEntertainmentWorkerContent", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationLegalInformationsEntertainmentWorkerAccessibleContent {
            get {
                return ResourceManager.GetString("EnrichedActualizationLegalInformationsEntertainmentWorkerAccessibleContent", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationStepsMyActivitiesTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsMyActivitiesTitle", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationStepsMyActivitiesSubTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsMyActivitiesSubTitle", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationStepsMyActivitiesStartButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsMyActivitiesStartButtonLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationStepsMyActivitiesContinueButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsMyActivitiesContinueButtonLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationStepsMyJobSearchTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsMyJobSearchTitle", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationStepsMyJobSearchSubTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsMyJobSearchSubTitle", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationStepsMyJobSearchStartButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsMyJobSearchStartButtonLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationStepsMyJobSearchContinueButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsMyJobSearchContinueButtonLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationStepsSpecialSituationsTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsSpecialSituationsTitle", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationStepsSpecialSituationsSubTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsSpecialSituationsSubTitle", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationStepsSpecialSituationsStartButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsSpecialSituationsStartButtonLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationStepsSpecialSituationsContinueButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsSpecialSituationsContinueButtonLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationStepsMaintainRegistrationTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsMaintainRegistrationTitle", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationStepsMaintainRegistrationSubTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsMaintainRegistrationSubTitle", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationStepsMaintainRegistrationButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsMaintainRegistrationButtonLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationStepsEditButtonAccessibleLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsEditButtonAccessibleLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationStepsMyActivitiesAnswerWithoutActivitiesLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsMyActivitiesAnswerWithoutActivitiesLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationStepsMyActivitiesAnswerWithActivitiesLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsMyActivitiesAnswerWithActivitiesLabel", resourceCulture);
            }
        }
        
        public static string DacStepsAccessibleCurrentStep {
            get {
                return ResourceManager.GetString("DacStepsAccessibleCurrentStep", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationQuestionAccessibilityNoLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationQuestionAccessibilityNoLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationQuestionAccessibilityYesLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationQuestionAccessibilityYesLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesQuestionInformationLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesQuestionInformationLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodCellEmployedType {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodCellEmployedType", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodCellSelfEmployedType {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodCellSelfEmployedType", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodCellWorkedHoursFormat {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodCellWorkedHoursFormat", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodCellWorkedHoursFormatAccessible {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodCellWorkedHoursFormatAccessible", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodCellFeeCountFormat {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodCellFeeCountFormat", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodCellSalaryFormat {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodCellSalaryFormat", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodCellSalaryWithCentsFormat {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodCellSalaryWithCentsFormat", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodCellDatesFormat {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodCellDatesFormat", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesAddPeriodButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesAddPeriodButton", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesContinueButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesContinueButtonLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationQuestionClearPopupTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationQuestionClearPopupTitle", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationQuestionClearPopupMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationQuestionClearPopupMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationQuestionClearPopupConfirmButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationQuestionClearPopupConfirmButton", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationQuestionClearPopupCancelButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationQuestionClearPopupCancelButton", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationRequiredFieldPopupTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationRequiredFieldPopupTitle", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationRequiredFieldPopupMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationRequiredFieldPopupMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationRequiredFieldPopupButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationRequiredFieldPopupButton", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationIncompleteAnswerPopupTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationIncompleteAnswerPopupTitle", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationIncompleteMyActivitiesAnswerPopupMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationIncompleteMyActivitiesAnswerPopupMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationIncompleteSpecialSituationsAnswerPopupMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationIncompleteSpecialSituationsAnswerPopupMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationIncompleteAnswerPopupButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationIncompleteAnswerPopupButton", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSaveErrorPopupTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationSaveErrorPopupTitle", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSaveErrorPopupMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationSaveErrorPopupMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSaveErrorPopupRetryButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationSaveErrorPopupRetryButton", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationSaveErrorPopupExitButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationSaveErrorPopupExitButton", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationFinishLaterPopupTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationFinishLaterPopupTitle", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationFinishLaterPopupMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationFinishLaterPopupMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationFinishLaterPopupSaveAndExitButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationFinishLaterPopupSaveAndExitButton", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationFinishLaterPopupExitButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationFinishLaterPopupExitButton", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesQuestionLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesQuestionLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesQuestionWhenHasPreloadedLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesQuestionWhenHasPreloadedLabel", resourceCulture);
            }
        }
        
        public static string DacMyActivitiesTotalsIndicatorsWorkedHoursTitle {
            get {
                return ResourceManager.GetString("DacMyActivitiesTotalsIndicatorsWorkedHoursTitle", resourceCulture);
            }
        }
        
        public static string DacMyActivitiesTotalsIndicatorsWorkedHoursValueFormat {
            get {
                return ResourceManager.GetString("DacMyActivitiesTotalsIndicatorsWorkedHoursValueFormat", resourceCulture);
            }
        }
        
        public static string DacMyActivitiesTotalsIndicatorsWorkedHoursValueWithDetailsFormat {
            get {
                return ResourceManager.GetString("DacMyActivitiesTotalsIndicatorsWorkedHoursValueWithDetailsFormat", resourceCulture);
            }
        }
        
        public static string DacMyActivitiesTotalsIndicatorsSalaryTitle {
            get {
                return ResourceManager.GetString("DacMyActivitiesTotalsIndicatorsSalaryTitle", resourceCulture);
            }
        }
        
        public static string DacMyActivitiesTotalsIndicatorsSalaryValueFormat {
            get {
                return ResourceManager.GetString("DacMyActivitiesTotalsIndicatorsSalaryValueFormat", resourceCulture);
            }
        }
        
        public static string DacMyActivitiesTotalsIndicatorsSalaryValueWithCentsFormat {
            get {
                return ResourceManager.GetString("DacMyActivitiesTotalsIndicatorsSalaryValueWithCentsFormat", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationDraftSaveSnackbarMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationDraftSaveSnackbarMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesTypeMandatoryMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesTypeMandatoryMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesEmployerMandatoryMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesEmployerMandatoryMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesEmployerBadFormatMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesEmployerBadFormatMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesStartDateMandatoryMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesStartDateMandatoryMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesEndDateMandatoryMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesEndDateMandatoryMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesStartDateMinMaxMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesStartDateMinMaxMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesEndDateMinMaxMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesEndDateMinMaxMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesWorkTimeHoursInvalidMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesWorkTimeHoursInvalidMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesWorkTimeHoursOrFeeCountMandatoryMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesWorkTimeHoursOrFeeCountMandatoryMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesSalaryMandatoryMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesSalaryMandatoryMessage", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesAddPeriodPageTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesAddPeriodPageTitle", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesEditPeriodPageTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesEditPeriodPageTitle", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodEmployerLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodEmployerLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesISEmployedPeriodEmployerLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesISEmployedPeriodEmployerLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesISSelfEmployedPeriodEmployerLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesISSelfEmployedPeriodEmployerLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodStartDateLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodStartDateLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodStartDatePlaceholder {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodStartDatePlaceholder", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodEndDateLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodEndDateLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodEndDatePlaceholder {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodEndDatePlaceholder", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodClearDateButtonAccessible {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodClearDateButtonAccessible", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodSalaryLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodSalaryLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodSalaryHintText {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodSalaryHintText", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodSalaryHintTextAccessible {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodSalaryHintTextAccessible", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesISEmployedPeriodSalaryLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesISEmployedPeriodSalaryLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesISSelfEmployedPeriodSalaryLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesISSelfEmployedPeriodSalaryLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesISPeriodSalaryHintText {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesISPeriodSalaryHintText", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesISPeriodSalaryHintTextAccessible {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesISPeriodSalaryHintTextAccessible", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodWorkTimeHoursLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodWorkTimeHoursLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodWorkTimeHoursHintTextAccessible {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodWorkTimeHoursHintTextAccessible", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodWorkTimeHoursHintText {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodWorkTimeHoursHintText", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesISPeriodFeeCountLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesISPeriodFeeCountLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesISPeriodFeeCountLabelAccessible {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesISPeriodFeeCountLabelAccessible", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesISPeriodFeeCountHintText {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesISPeriodFeeCountHintText", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesISPeriodFeeCountHintTextAccessible {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesISPeriodFeeCountHintTextAccessible", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesISPeriodTotalWorkTimeHoursMessageFormat {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesISPeriodTotalWorkTimeHoursMessageFormat", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesISPeriodTotalWorkTimeHoursMessageHoursFormat {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesISPeriodTotalWorkTimeHoursMessageHoursFormat", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesISPeriodTotalWorkTimeHoursMessageFeeCountFormat {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesISPeriodTotalWorkTimeHoursMessageFeeCountFormat", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesISPeriodTotalWorkTimeHoursMessageTotalHoursFormat {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesISPeriodTotalWorkTimeHoursMessageTotalHoursFormat", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodValidationButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodValidationButton", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodCancelButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodCancelButton", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodEditButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodEditButton", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodDeleteButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodDeleteButton", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodActivityTypeLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodActivityTypeLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodActivityTypeEmployedLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodActivityTypeEmployedLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodActivityTypeSelfEmployedLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodActivityTypeSelfEmployedLabel", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodActivityTypeEmployedMaxError {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodActivityTypeEmployedMaxError", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodActivityTypeSelfEmployedMaxError {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodActivityTypeSelfEmployedMaxError", resourceCulture);
            }
        }
        
        public static string EnrichedActualizationMyActivitiesPeriodAddNewPeriodLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodAddNewPeriodLabel", resourceCulture);
            }
        }
        
        public static string DacPreloadedActivitiesListHeaderLabel {
            get {
                return ResourceManager.GetString("DacPreloadedActivitiesListHeaderLabel", resourceCulture);
            }
        }
        
        public static string DacPreloadedActivityDeclarationPriorToHiringStatusLabel {
            get {
                return ResourceManager.GetString("DacPreloadedActivityDeclarationPriorToHiringStatusLabel", resourceCulture);
            }
        }
        
        public static string DacPreloadedActivityKnownByPEStatusLabel {
            get {
                return ResourceManager.GetString("DacPreloadedActivityKnownByPEStatusLabel", resourceCulture);
            }
        }
        
        public static string DacPreloadedActivityIncompleteEndLabel {
            get {
                return ResourceManager.GetString("DacPreloadedActivityIncompleteEndLabel", resourceCulture);
            }
        }
        
        public static string DacPreloadedActivityContestedStatusLabel {
            get {
                return ResourceManager.GetString("DacPreloadedActivityContestedStatusLabel", resourceCulture);
            }
        }
        
        public static string DacPreloadedActivityEditionPageTitle {
            get {
                return ResourceManager.GetString("DacPreloadedActivityEditionPageTitle", resourceCulture);
            }
        }
        
        public static string DacPreloadedActivityEditionEmployedLabel {
            get {
                return ResourceManager.GetString("DacPreloadedActivityEditionEmployedLabel", resourceCulture);
            }
        }
        
        public static string DacPreloadedActivityEditionSelfEmployedLabel {
            get {
                return ResourceManager.GetString("DacPreloadedActivityEditionSelfEmployedLabel", resourceCulture);
            }
        }
        
        public static string DacPreloadedActivityStartingDateContractLabel {
            get {
                return ResourceManager.GetString("DacPreloadedActivityStartingDateContractLabel", resourceCulture);
            }
        }
        
        public static string DacPreloadedActivityContestButtonLabel {
            get {
                return ResourceManager.GetString("DacPreloadedActivityContestButtonLabel", resourceCulture);
            }
        }
        
        public static string DacPreloadedActivityUncontestButtonLabel {
            get {
                return ResourceManager.GetString("DacPreloadedActivityUncontestButtonLabel", resourceCulture);
            }
        }
        
        public static string DacPreloadedActivitySubmitButtonLabel {
            get {
                return ResourceManager.GetString("DacPreloadedActivitySubmitButtonLabel", resourceCulture);
            }
        }
        
        public static string DacPreloadedActivityContestPopupTitle {
            get {
                return ResourceManager.GetString("DacPreloadedActivityContestPopupTitle", resourceCulture);
            }
        }
        
        public static string DacPreloadedActivityKnownByPEContestPopupMessage {
            get {
                return ResourceManager.GetString("DacPreloadedActivityKnownByPEContestPopupMessage", resourceCulture);
            }
        }
        
        public static string DacPreloadedActivityDeclarationPriorToHiringPopupMessage {
            get {
                return ResourceManager.GetString("DacPreloadedActivityDeclarationPriorToHiringPopupMessage", resourceCulture);
            }
        }
        
        public static string DacPreloadedActivityContestPopupMainButtonLabel {
            get {
                return ResourceManager.GetString("DacPreloadedActivityContestPopupMainButtonLabel", resourceCulture);
            }
        }
        
        public static string DacPreloadedActivityContestPopupSecondaryButtonLabel {
            get {
                return ResourceManager.GetString("DacPreloadedActivityContestPopupSecondaryButtonLabel", resourceCulture);
            }
        }
        
        public static string DacPreloadedRequiredFieldPopupTitle {
            get {
                return ResourceManager.GetString("DacPreloadedRequiredFieldPopupTitle", resourceCulture);
            }
        }
        
        public static string DacPreloadedRequiredFieldPopupMessage {
            get {
                return ResourceManager.GetString("DacPreloadedRequiredFieldPopupMessage", resourceCulture);
            }
        }
        
        public static string DacMyActivitiesHelpPageTitle {
            get {
                return ResourceManager.GetString("DacMyActivitiesHelpPageTitle", resourceCulture);
            }
        }
        
        public static string DacMyActivitiesHelpPageSubTitle {
            get {
                return ResourceManager.GetString("DacMyActivitiesHelpPageSubTitle", resourceCulture);
            }
        }
        
        public static string DacMyActivitiesHelpUserRGInformationText1 {
            get {
                return ResourceManager.GetString("DacMyActivitiesHelpUserRGInformationText1", resourceCulture);
            }
        }
        
        public static string DacMyActivitiesHelpUserRGInformationText2 {
            get {
                return ResourceManager.GetString("DacMyActivitiesHelpUserRGInformationText2", resourceCulture);
            }
        }
        
        public static string DacMyActivitiesHelpUserRGExpandableTitle1 {
            get {
                return ResourceManager.GetString("DacMyActivitiesHelpUserRGExpandableTitle1", resourceCulture);
            }
        }
        
        public static string DacMyActivitiesHelpUserRGExpandableSubTitle1 {
            get {
                return ResourceManager.GetString("DacMyActivitiesHelpUserRGExpandableSubTitle1", resourceCulture);
            }
        }
        
        public static string DacMyActivitiesHelpUserRGExpandableText1 {
            get {
                return ResourceManager.GetString("DacMyActivitiesHelpUserRGExpandableText1", resourceCulture);
            }
        }
        
        public static string DacMyActivitiesHelpUserRGExpandableTitle2 {
            get {
                return ResourceManager.GetString("DacMyActivitiesHelpUserRGExpandableTitle2", resourceCulture);
            }
        }
        
        public static string DacMyActivitiesHelpUserRGExpandableSubTitle2 {
            get {
                return ResourceManager.GetString("DacMyActivitiesHelpUserRGExpandableSubTitle2", resourceCulture);
            }
        }
        
        public static string DacMyActivitiesHelpUserRGExpandableText2 {
            get {
                return ResourceManager.GetString("DacMyActivitiesHelpUserRGExpandableText2", resourceCulture);
            }
        }
    }
}

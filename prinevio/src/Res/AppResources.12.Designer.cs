namespace prinevio.Sources.Res {
    
    
    public partial class AppResources {
        
        public static string PopupRatingGiveOpinionButton {
            get {
                return ResourceManager.GetString("PopupRatingGiveOpinionButton", resourceCulture);
            }
        }
        
        public static string PopupRatingNoButton {
            get {
                return ResourceManager.GetString("PopupRatingNoButton", resourceCulture);
            }
        }

        public static string DacSpecialSituationsPreloadedSickAndBirthLeaveQuestionLabel {
            get {
                return ResourceManager.GetString("DacSpecialSituationsPreloadedSickAndBirthLeaveQuestionLabel", resourceCulture);
            }
        }
        
        public static string DacSpecialSituationsMalePreloadedHeadbandLabel {
            get {
                return ResourceManager.GetString("DacSpecialSituationsMalePreloadedHeadbandLabel", resourceCulture);
            }
        }
        
        public static string DacSpecialSituationsMalePreloadedContestedHeadbandLabel {
            get {
                return ResourceManager.GetString("DacSpecialSituationsMalePreloadedContestedHeadbandLabel", resourceCulture);
            }
        }
        
        public static string DacSpecialSituationsFemaleSickPreloadedHeadbandLabel {
            get {
                return ResourceManager.GetString("DacSpecialSituationsFemaleSickPreloadedHeadbandLabel", resourceCulture);
            }
        }
        
        public static string DacSpecialSituationsFemaleSickPreloadedContestedHeadbandLabel {
            get {
                return ResourceManager.GetString("DacSpecialSituationsFemaleSickPreloadedContestedHeadbandLabel", resourceCulture);
            }
        }
        
        public static string DacSpecialSituationsFemaleBirthPreloadedHeadbandLabel {
            get {
                return ResourceManager.GetString("DacSpecialSituationsFemaleBirthPreloadedHeadbandLabel", resourceCulture);
            }
        }
        
        public static string DacSpecialSituationsFemaleBirthPreloadedContestedHeadbandLabel {
            get {
                return ResourceManager.GetString("DacSpecialSituationsFemaleBirthPreloadedContestedHeadbandLabel", resourceCulture);
            }
        }
        
        public static string DacSpecialSituationsOtherSickAndPaternityQuestionLabel {
            get {
                return ResourceManager.GetString("DacSpecialSituationsOtherSickAndPaternityQuestionLabel", resourceCulture);
            }
        }
        
        public static string DacSpecialSituationsOtherSickQuestionLabel {
            get {
                return ResourceManager.GetString("DacSpecialSituationsOtherSickQuestionLabel", resourceCulture);
            }
        }
        
        public static string DacSpecialSituationsOtherSickAndMaternityQuestionLabel {
            get {
                return ResourceManager.GetString("DacSpecialSituationsOtherSickAndMaternityQuestionLabel", resourceCulture);
            }
        }
        
        public static string DacSpecialSituationsSickQuestionLabel {
            get {
                return ResourceManager.GetString("DacSpecialSituationsSickQuestionLabel", resourceCulture);
            }
        }
        
        public static string DacSpecialSituationsLeaveContestationButtonLabel {
            get {
                return ResourceManager.GetString("DacSpecialSituationsLeaveContestationButtonLabel", resourceCulture);
            }
        }
        
        public static string DacSpecialSituationsLeaveUncontestButtonLabel {
            get {
                return ResourceManager.GetString("DacSpecialSituationsLeaveUncontestButtonLabel", resourceCulture);
            }
        }
        
        public static string DacSpecialSituationsLeaveContestationPopupTitle {
            get {
                return ResourceManager.GetString("DacSpecialSituationsLeaveContestationPopupTitle", resourceCulture);
            }
        }
        
        public static string DacSpecialSituationsLeaveContestationPopupMessage {
            get {
                return ResourceManager.GetString("DacSpecialSituationsLeaveContestationPopupMessage", resourceCulture);
            }
        }
        
        public static string DacSpecialSituationsLeaveContestationPopupMainActionLabel {
            get {
                return ResourceManager.GetString("DacSpecialSituationsLeaveContestationPopupMainActionLabel", resourceCulture);
            }
        }
        
        public static string DacSpecialSituationsLeaveCannotUncontestPopupTitle {
            get {
                return ResourceManager.GetString("DacSpecialSituationsLeaveCannotUncontestPopupTitle", resourceCulture);
            }
        }
        
        public static string DacSpecialSituationsLeaveCannotUncontestPopupMessage {
            get {
                return ResourceManager.GetString("DacSpecialSituationsLeaveCannotUncontestPopupMessage", resourceCulture);
            }
        }
        
        public static string NotificationsConsentPageTitle {
            get {
                return ResourceManager.GetString("NotificationsConsentPageTitle", resourceCulture);
            }
        }
        
        public static string NotificationsConsentPageMessage {
            get {
                return ResourceManager.GetString("NotificationsConsentPageMessage", resourceCulture);
            }
        }
        
        public static string NotificationsConsentPageChoiceNoButtonText {
            get {
                return ResourceManager.GetString("NotificationsConsentPageChoiceNoButtonText", resourceCulture);
            }
        }
        
        public static string NotificationsConsentPageChoiceYesButtonText {
            get {
                return ResourceManager.GetString("NotificationsConsentPageChoiceYesButtonText", resourceCulture);
            }
        }
        
        public static string DacSummarySickAndBirthContestedTitleLabel {
            get {
                return ResourceManager.GetString("DacSummarySickAndBirthContestedTitleLabel", resourceCulture);
            }
        }
        
        public static string DacSummarySickAndBirthMultipleContestedTitleLabel {
            get {
                return ResourceManager.GetString("DacSummarySickAndBirthMultipleContestedTitleLabel", resourceCulture);
            }
        }
        
        public static string DacSummarySickAndBirthContestedSubtitleLabel {
            get {
                return ResourceManager.GetString("DacSummarySickAndBirthContestedSubtitleLabel", resourceCulture);
            }
        }
        
        public static string DacSummarySickAndBirthMultipleContestedSubtitleLabel {
            get {
                return ResourceManager.GetString("DacSummarySickAndBirthMultipleContestedSubtitleLabel", resourceCulture);
            }
        }
        
        public static string DacSummaryTrainingContestedTitleLabel {
            get {
                return ResourceManager.GetString("DacSummaryTrainingContestedTitleLabel", resourceCulture);
            }
        }
        
        public static string DacSummaryTrainingContestedSubtitleLabel {
            get {
                return ResourceManager.GetString("DacSummaryTrainingContestedSubtitleLabel", resourceCulture);
            }
        }
        
        public static string OnBoardingNewInstallSkipButtonLabel {
            get {
                return ResourceManager.GetString("OnBoardingNewInstallSkipButtonLabel", resourceCulture);
            }
        }
        
        public static string OnBoardingNewInstallNextPageButtonAccessibleName {
            get {
                return ResourceManager.GetString("OnBoardingNewInstallNextPageButtonAccessibleName", resourceCulture);
            }
        }
        
        public static string OnBoardingNewInstallEndButtonLabel {
            get {
                return ResourceManager.GetString("OnBoardingNewInstallEndButtonLabel", resourceCulture);
            }
        }
        
        public static string OnBoardingNewInstallPage1Title {
            get {
                return ResourceManager.GetString("OnBoardingNewInstallPage1Title", resourceCulture);
            }
        }
        
        public static string OnBoardingNewInstallPage1Message {
            get {
                return ResourceManager.GetString("OnBoardingNewInstallPage1Message", resourceCulture);
            }
        }
        
        public static string OnBoardingNewInstallPage2Title {
            get {
                return ResourceManager.GetString("OnBoardingNewInstallPage2Title", resourceCulture);
            }
        }
        
        public static string OnBoardingNewInstallPage2Message {
            get {
                return ResourceManager.GetString("OnBoardingNewInstallPage2Message", resourceCulture);
            }
        }
        
        public static string OnBoardingNewInstallPage3Title {
            get {
                return ResourceManager.GetString("OnBoardingNewInstallPage3Title", resourceCulture);
            }
        }
        
        public static string OnBoardingNewInstallPage3Message {
            get {
                return ResourceManager.GetString("OnBoardingNewInstallPage3Message", resourceCulture);
            }
        }
        
        public static string OnBoardingNewInstallPageIndicatorAccessibilityName {
            get {
                return ResourceManager.GetString("OnBoardingNewInstallPageIndicatorAccessibilityName", resourceCulture);
            }
        }
    }
}

/*
 * Builds the content for three onboarding pages. Each page has an animation file name plus a
 * localized title and message, and that data is held in an immutable OnBoardingPageData.
 */
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.OnBoarding.NewInstall.Components
{
    /// <summary>
    /// All values are set once in the constructor and only exposed through getters.
    /// </summary>
    public class OnBoardingPageData
    {
        public string AnimationSource { get; }

        public string Title { get; }

        public string Message { get; }

        public OnBoardingPageData(string animationSource, string title, string message)
        {
            AnimationSource = animationSource;
            Title = title;
            Message = message;
        }
    }

    public static class OnBoardingPageDataFactory
    {
        /// <summary>
        /// Each call returns a new instance and reads the localized strings at that moment.
        /// </summary>
        public static OnBoardingPageData CreatePage1Data()
            => new OnBoardingPageData("onboarding_phone.json", AppResources.OnBoardingNewInstallPage1Title, AppResources.OnBoardingNewInstallPage1Message);
    
        public static OnBoardingPageData CreatePage2Data()
            => new OnBoardingPageData("onboarding_mail.json", AppResources.OnBoardingNewInstallPage2Title, AppResources.OnBoardingNewInstallPage2Message);

        public static OnBoardingPageData CreatePage3Data()
            => new OnBoardingPageData("onboarding_agency.json", AppResources.OnBoardingNewInstallPage3Title, AppResources.OnBoardingNewInstallPage3Message);
    }
}

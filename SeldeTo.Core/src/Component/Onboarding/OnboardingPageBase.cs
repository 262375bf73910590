using SeldeTo.Core.Component.Navigation;

namespace SeldeTo.Core.Component.Onboarding
{
    /// <summary>
    /// Onboarding carousel: the pages are its children and the bottom bar moves between them.
    /// </summary>
    public class OnboardingPageBase : CarouselWithBottomNavigationBar
    {
        public OnboardingPageBase(IPePageViewModel context) : base(context)
        {
        }
    }
}

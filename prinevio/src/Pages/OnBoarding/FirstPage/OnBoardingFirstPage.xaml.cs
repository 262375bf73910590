/*
 * First onboarding page: a compiled-XAML page that hands App.Locator.Onboarding to its
 * PeContentPage base.
 */
using Xamarin.Forms.Xaml;
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Component;

namespace prinevio.Sources.Pages.Onboarding.FirstPage
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class OnBoardingFirstPage : PeContentPage
    {
        public OnBoardingFirstPage () : base (App.Locator.Onboarding)
        {
            // Builds the controls declared in the page's XAML markup.
            InitializeComponent ();
        }
    }
}

/*
 * Builds a Xamarin.Forms page around a DacStepsViewModel from the dependency resolver, hides the
 * built-in navigation bar, exposes its own subtitle bar, and disposes four step elements on
 * cleanup.
 */
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Localization;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.Steps
{
    public partial class DacStepsPage : PeContentPage, IPageWithNavigationBarWithSubtitle
    {
        public DacStepsPage() : base(DependencyResolver.Current.Resolve<DacStepsViewModel>())
        {
            InitializeComponent();
            // Turns off the NavigationPage bar, leaving MyNavigationBar from the XAML as the
            // page's visible bar.
            NavigationPage.SetHasNavigationBar(this, false);
        }

        public NavigationBarWithSubtitle GetNavigationBar() => MyNavigationBar;

        public override void RemoveListenersOnDispose()
        {
            // The step elements are disposed before the base page's own listener cleanup runs.
            MyActivitiesStep.Dispose();
            MyJobSearchStep.Dispose();
            SpecialSituationsStep.Dispose();
            MaintainRegistrationStep.Dispose();
            base.RemoveListenersOnDispose();
        }
    }
}

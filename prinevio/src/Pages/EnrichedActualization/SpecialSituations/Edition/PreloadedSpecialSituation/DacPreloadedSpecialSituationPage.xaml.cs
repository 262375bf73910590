/*
 * Builds a Xamarin.Forms page around the given view model, hides the platform navigation bar in
 * favour of its own bar control, and lets callers read or replace the view held in its content
 * container.
 */
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation
{
    public partial class DacPreloadedSpecialSituationPage : PeContentPage, IPageWithNavigationBar
    {
        public DacPreloadedSpecialSituationPage(IDacPreloadedSpecialSituationViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
            // Must follow InitializeComponent; without it the NavigationPage bar would show
            // alongside MyNavigationBar.
            NavigationPage.SetHasNavigationBar(this, false);
        }

        public NavigationBar GetNavigationBar()
        {
            return MyNavigationBar;
        }

        /// <summary>
        /// Setting this replaces whatever ContentContainer currently holds.
        /// </summary>
        public View ContentView
        {
            get { return ContentContainer.Content; }
            set { ContentContainer.Content = value; }
        }
    }
}

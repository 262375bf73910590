using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.Constants;

using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Localization;

using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.FilledTraining
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DacFilledTrainingPage : PeContentPage, IPageWithNavigationBar
    {
        private IDacFilledTrainingViewModel Vm => Vm<IDacFilledTrainingViewModel>();

        // Lors de la modification, il peut parvenir dans un état où il est sans Training. Cela pourrait arriver
        // quand il n'y aurait pas d'entrainement préchargés.
        // De ce fait, il ne peut pas être converti en IDacInternshipAndTraining
        public DacFilledTrainingPage(IPreloadedSpecialSituation preloadedSpecialSituation) : base(
            DependencyResolver.Current.Resolve<IDacFilledTrainingViewModel>())
        {
            // The view model is initialised before InitializeComponent, so the XAML bindings to
            // Training.Name, StartDate and EndDate resolve against an already loaded training.
            Vm.Init(preloadedSpecialSituation);

            InitializeComponent();
            // The platform navigation bar is hidden because the page draws its own NavigationBar,
            // with a back button bound to GoBackCommand.
            NavigationPage.SetHasNavigationBar(this, false);
        }

        /// <summary>
        /// Returns the bar declared in the XAML as MyNavigationBar.
        /// </summary>
        public NavigationBar GetNavigationBar()
        {
            return MyNavigationBar;
        }
    }
}

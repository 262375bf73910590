/*
 * Builds the training edit page by resolving its view model from the dependency container,
 * initializing it with the given parameters, then loading the XAML layout.
 */
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation.Training;
using NormeZo.DI;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation.Training
{
    public partial class DacPreloadedTrainingPage : DacPreloadedSpecialSituationPage
    {
        /// <summary>
        /// Typed view of the page's view model, fetched through the generic accessor on each read.
        /// </summary>
        private IDacPreloadedTrainingViewModel Vm => Vm<IDacPreloadedTrainingViewModel>();

        public DacPreloadedTrainingPage(DacPreloadedSpecialSituationInitParams initParams) : base(DependencyResolver.Current.Resolve<IDacPreloadedTrainingViewModel>())
        {
            ((IDacPreloadedSpecialSituationViewModel)Vm).Init(initParams);
            // Comes after Init, so the layout loads once the view model already holds the init
            // parameters.
            InitializeComponent();
        }
    }
}

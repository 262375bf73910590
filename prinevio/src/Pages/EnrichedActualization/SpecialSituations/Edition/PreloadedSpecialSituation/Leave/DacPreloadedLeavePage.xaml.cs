/*
 * Sets up the page for editing a preloaded leave situation: it resolves the leave view model,
 * passes it to the base page, feeds it the init params, and then loads the XAML.
 */
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.Constants;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation.Leave
{
    public partial class DacPreloadedLeavePage : DacPreloadedSpecialSituationPage 
    {
        // View model in right type
        private IDacPreloadedLeaveViewModel Vm => Vm<IDacPreloadedLeaveViewModel>();
        
        /// <summary>
        /// The base constructor receives the resolved view model before this body runs, so the Vm
        /// lookup below can already reach it.
        /// </summary>
        public DacPreloadedLeavePage(DacPreloadedSpecialSituationInitParams initParams) : base(DependencyResolver.Current.Resolve<IDacPreloadedLeaveViewModel>())
        {
            // The view model gets the init params before InitializeComponent, so it holds them
            // when the XAML is loaded.
            Vm.Init(initParams);
            InitializeComponent ();
        }
    }
}

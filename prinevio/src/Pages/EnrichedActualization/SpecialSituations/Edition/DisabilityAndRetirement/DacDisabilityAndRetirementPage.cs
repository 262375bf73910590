/*
 * Hosts the screen for editing a disability or retirement entry. The constructor resolves its view
 * model from the dependency container and hands it, with the init params, to the date-page base.
 */
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.DatePage;
using NormeZo.DI;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.DisabilityAndRetirement
{
    public class DacDisabilityAndRetirementPage : DacSituationDatePage
    {
        public DacDisabilityAndRetirementPage(DacDisabilityAndRetirementPageInitParams param)
            : base(DependencyResolver.Current.Resolve<DacDisabilityAndRetirementPageViewModel>(), param)
        {
        }

        internal DacDisabilityAndRetirementPageViewModel Vm => Vm<DacDisabilityAndRetirementPageViewModel>();
    }
}

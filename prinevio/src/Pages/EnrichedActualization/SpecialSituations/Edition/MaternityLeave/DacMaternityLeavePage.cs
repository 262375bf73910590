/*
 * Page for editing a maternity leave; it resolves its view model from the dependency resolver and
 * passes it with the init params to the shared situation date page base.
 */
using NormeZo.DI;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.MaternityLeave
{
    public class DacMaternityLeavePage: DatePage.DacSituationDatePage
    {
        public DacMaternityLeavePage(DacMaternityLeavePageInitParams param)
            : base(DependencyResolver.Current.Resolve<DacMaternityLeavePageViewModel>(), param) { }

        internal DacMaternityLeavePageViewModel Vm => Vm<DacMaternityLeavePageViewModel>();
    }
}

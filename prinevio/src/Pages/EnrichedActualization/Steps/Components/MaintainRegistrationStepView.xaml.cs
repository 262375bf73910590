/*
 * Step view that hands DeclarationStepView a MaintainRegistrationStepViewModel resolved from the
 * dependency container.
 */
using NormeZo.DI;

namespace prinevio.Sources.Pages.EnrichedActualization.Steps.Components
{
    public class MaintainRegistrationStepView : DeclarationStepView
    {
        public MaintainRegistrationStepView() : base(DependencyResolver.Current.Resolve<MaintainRegistrationStepViewModel>())
        { }
    }
}

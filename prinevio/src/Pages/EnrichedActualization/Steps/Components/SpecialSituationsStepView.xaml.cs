/*
 * Step view that hands DeclarationStepView a SpecialSituationsStepViewModel resolved from the
 * dependency container.
 */
using NormeZo.DI;

namespace prinevio.Sources.Pages.EnrichedActualization.Steps.Components
{
    public class SpecialSituationsStepView : DeclarationStepView
    {
        public SpecialSituationsStepView() : base(DependencyResolver.Current.Resolve<SpecialSituationsStepViewModel>())
        { }
    }
}

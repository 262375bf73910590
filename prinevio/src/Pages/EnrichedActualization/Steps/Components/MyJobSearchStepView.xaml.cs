/*
 * Step view wired to a MyJobSearchStepViewModel resolved from the dependency container.
 */
using NormeZo.DI;

namespace prinevio.Sources.Pages.EnrichedActualization.Steps.Components
{
    public class MyJobSearchStepView : DeclarationStepView
    {
        public MyJobSearchStepView() : base(DependencyResolver.Current.Resolve<MyJobSearchStepViewModel>())
        { }
    }
}

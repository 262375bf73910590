/*
 * Step view wired to a MyActivitiesStepViewModel resolved from the dependency container.
 */
using NormeZo.DI;

namespace prinevio.Sources.Pages.EnrichedActualization.Steps.Components
{
    public class MyActivitiesStepView : DeclarationStepView
    {
        public MyActivitiesStepView() : base(DependencyResolver.Current.Resolve<MyActivitiesStepViewModel>())
        { }
    }
}

/*
 * Declares one state of a flow over a FlowStateData context. It covers entering, leaving, going
 * back and ending, and Next yields the type of the following state.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Services.Manager.Flow
{
    public interface IFlowState<T> where T : FlowStateData, new()
    {
        Task<System.Type> Next();

        System.Type PreviousStateType { get; set; }

        System.Type PreviousStateTypeForNextState { get; }

        Task End();

        Task<bool> OnEnter();

        Task OnExit();

        Task OnBack();
    }
}

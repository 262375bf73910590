/*
 * Declares control of a flow: start from a state type, move forward or back, reset or end, all
 * sharing one settable context of type T.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Services.Manager.Flow
{
    public interface IFlowStateManager<T> where T : FlowStateData, new()
    {
        Task Start(System.Type startState);
        Task Reset();
        Task End();
        Task GoToPrevious();
        Task GoToNext();

        T Context { get; set; }
    }
}

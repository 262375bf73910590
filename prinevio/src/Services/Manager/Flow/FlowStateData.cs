/*
 * Empty class: only a parameterless constructor, with no data and no behavior.
 */
namespace prinevio.Sources.Services.Manager.Flow
{
    public class FlowStateData
    {
        public FlowStateData()
        {
        }
    }
}

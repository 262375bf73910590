/*
 * Component that is switched on and off through paired Activate and Deactivate calls.
 */
namespace prinevio.Sources.Model.StatusUpdate
{
    public interface IStatusUpdateStatusInfoUpdateManager
    {
        void Activate();
        void Deactivate();
    }
}

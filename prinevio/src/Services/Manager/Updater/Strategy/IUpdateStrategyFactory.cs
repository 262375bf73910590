/*
 * Builds a model update strategy from flags that choose which areas it covers.
 */
namespace prinevio.Sources.Services.Manager.Updater.Strategy
{
    public interface IUpdateStrategyFactory
    {
        /// <summary>
        /// Only the configuration flag defaults to true and every other area defaults to false, so
        /// a bare Create() selects configuration alone.
        /// </summary>
        IModelUpdateStrategy Create(bool withConfig = true,
                                    bool withStatusUpdatePeriod = false,
                                    bool withAgency = false,
                                    bool withAllocationRequest = false,
                                    bool withCompensation = false,
                                    bool withUserSession = false,
                                    bool withMailbox = false,
                                    bool withUpload = false);
    }
}

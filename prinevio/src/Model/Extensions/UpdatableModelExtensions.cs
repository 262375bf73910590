using SeldeTo.Core.Model;

namespace prinevio.Sources.Model.Extensions
{
    /// <summary>
    /// Reads of an updatable model's status.
    /// </summary>
    public static class UpdatableModelExtensions
    {
        /// <summary>
        /// False until a first update has set a status other than waiting for the configuration.
        /// </summary>
        public static bool IsInitialized(this IBasicModel<ModelStatus> model)
        {
            return model.Status != ModelStatus.NOT_INITIALIZED && model.Status != ModelStatus.CONFIG_WAITING;
        }

        /// <summary>
        /// Data was loaded, fully or in a degraded form.
        /// </summary>
        public static bool IsAvailable(this IBasicModel<ModelStatus> model)
        {
            return model.Status == ModelStatus.OK || model.Status == ModelStatus.DEGRADED;
        }

        /// <summary>
        /// Data was loaded in full; a degraded load does not count.
        /// </summary>
        public static bool HasFullData(this IBasicModel<ModelStatus> model)
        {
            return model.Status == ModelStatus.OK;
        }

        public static bool IsUnavailable(this IBasicModel<ModelStatus> model)
        {
            return model.Status == ModelStatus.UNAVAILABLE;
        }

        public static bool IsUnavailableBecauseConfig(this IBasicModel<ModelStatus> model)
        {
            return model.Status == ModelStatus.CONFIG_UNAVAILABLE;
        }

        public static bool IsDisabled(this IBasicModel<ModelStatus> model)
        {
            return model.Status == ModelStatus.DISABLED;
        }
    }
}

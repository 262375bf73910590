namespace prinevio.Sources.Model
{
    /// <summary>
    /// Contains default constants used by implementation of IUpdatableModel.
    /// </summary>
    public static class UpdatableModelConstants
    {
        /// <summary>
        /// Default name of property which contains the model's status.
        /// </summary>
        public const string PROPERTY_NAME_STATUS = "Status";

        /// <summary>
        /// Default name of property which indicate if a call to Update() is running.
        /// </summary>
        public const string PROPERTY_NAME_IS_UPDATE_PENDING = "IsUpdatePending";

        /// <summary>
        /// Default name of property which indicate if the model instance can be considered as dirty.
        /// </summary>
        public const string PROPERTY_NAME_DIRTY = "Dirty";
    }
}

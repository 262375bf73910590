namespace prinevio.Sources.Utils
{
    /// <summary>
    /// Puts items into named groups.
    /// </summary>
    public interface IGroupProvider<in T>
    {
        /// <summary>
        /// Get the name of the group in function of the parameter.
        /// </summary>
        string GetGroup(T obj);
    }
}

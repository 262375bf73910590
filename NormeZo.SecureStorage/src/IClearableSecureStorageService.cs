namespace NormeZo.SecureStorage
{
    /// <summary>
    /// Adds whole-storage clearing to the basic secure storage contract.
    /// </summary>
    public interface IClearableSecureStorageService : ISecureStorageService
    {
        /// <summary>
        /// Clears the storage.
        /// </summary>
        /// <returns><c>true</c>, if was cleared, <c>false</c> otherwise.</returns>
        bool Clear();
    }
}

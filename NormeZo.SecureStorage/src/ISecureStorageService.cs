namespace NormeZo.SecureStorage
{
    /// <summary>
    /// Secure key/value storage for strings; get <see cref="CrossSecureStorageServices.Current"/>.
    /// </summary>
    public interface ISecureStorageService
    {
        /// <summary>
        /// Returns defaultValue when the key is absent or its value can't be read.
        /// </summary>
        string GetValue(string key, string defaultValue = null);

        bool SetValue(string key, string value);

        bool DeleteKey(string key);

        bool HasKey(string key);
    }
}

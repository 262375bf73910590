namespace SeldeTo.Core.Services.Store
{
	/// <summary>
	/// Handles action related to the app store.
	/// </summary>
	public interface IStoreService
	{
		/// <summary>
		/// Opens the given store address, such as a store or rating link.
		/// </summary>
		void OpenStoreUri(string storeUri);
	}
}

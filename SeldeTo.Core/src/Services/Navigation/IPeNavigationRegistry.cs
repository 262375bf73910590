using System;
using System.Collections.Generic;

namespace SeldeTo.Core.Services.Navigation
{
	/// <summary>
	/// This interface defines the features of the Navigation Service about the pages it manages.
	/// </summary>
	public interface IPeNavigationRegistry
	{
		/// <summary>
		/// Registers a new page.
		/// Because the keys of pages are assigned manually, this function does a check on the key to avoid collisions
		/// with existing page keys.
		/// </summary>
		/// <param name="key">The key of the new page.</param>
		/// <param name="type">The type of the new page.</param>
		/// <exception cref="System.ArgumentException">If the key is already registered in the service.</exception>
		void RegisterPage(string key, Type type);

		/// <summary>
		/// Returns a list that contains all the registered page keys in the service.
		/// </summary>
		IList<string> GetRegisteredPageKeys();

		/// <summary>
		/// Returns a dictionnary containing all the pages registered in the service. For each page, its key
		/// is the key and its type is the value.
		/// </summary>
		IReadOnlyDictionary<string, Type> GetRegisteredPagesByKeys();

		/// <summary>
		/// Return the registered page Type by its key 
		/// </summary>
		/// <param name="key">The page key</param>
		/// <returns></returns>
		Type GetRegisteredPageTypeByKey(string key);
	}
}

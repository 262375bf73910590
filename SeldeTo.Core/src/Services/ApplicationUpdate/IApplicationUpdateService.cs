using System;

namespace SeldeTo.Core.Services.ApplicationUpdate
{
	/// <summary>
	/// Service use to handle application update from the play store / app store.
	/// </summary>
	public interface IApplicationUpdateService
	{
		/// <summary>
		/// Raised when the application must be updated from the store.
		/// </summary>
		event Action OnApplicationUpdate;
	}
}

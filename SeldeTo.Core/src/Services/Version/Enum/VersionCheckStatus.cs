namespace SeldeTo.Core.Services.Version.Enum
{
	/// <summary>
	/// The possible value for the status of the last application version check.
	/// </summary>
	public enum VersionCheckStatus
	{
		/// <summary>
		/// The update status has not been determined yet.
		/// </summary>
		UNKNOW,
		/// <summary>
		/// An error occured when trying to determine the update status.
		/// </summary>
		ERROR,
		/// <summary>
		/// The current version is more recent than last version, we don't have to update.
		/// </summary>
		NO_UPDATE,
		/// <summary>
		/// The current version is not the last version, but the current version is newer than the minimum version.
		/// An update is required, but the user can choice to not update
		/// </summary>
		UPDATE_AVAILABLE,
		/// <summary>
		/// The current version is older than the minimum version which is required for using the application.
		/// The user has no option but to update.
		/// </summary>
		UPDATE_REQUIRED
	}
}

namespace SeldeTo.Core.Geodata.Services.Handlers
{
	/// <summary>
	/// What came of handling a location error.
	/// </summary>
	public enum HandleGPSStatusEnum
	{
		DEFAULT,
		GO_TO_SETTINGS,
		RETRY,
		CANCEL_RETRY,

		/// <summary>
		/// The user went to the settings to turn the location on, so the search is worth running
		/// again when the app comes back.
		/// </summary>
		Valid = GO_TO_SETTINGS
	}
}

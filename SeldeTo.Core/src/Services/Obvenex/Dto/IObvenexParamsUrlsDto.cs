/*
 * Holds Android and iOS version bounds and store links, all as strings. The main store link and
 * rating link of each platform are get-only; every other value, including
 * MinimumNbEventUntilBanner, is settable.
 */
namespace SeldeTo.Core.Services.Obvenex.Dto
{
	public interface IObvenexParamsUrlsDto
	{
		string AndroidAppLastVersion { get; set; }
		string AndroidAppMinVersion { get; set; }
		string AndroidAppStoreLink { get; }
		string AndroidAppStoreRatingLink { get; }
		string IxsaVexAndroidAppStoreLink { get; set; }
		string PeEvtAndroidAppStoreLink { get; set; }
		string PeRechercheAndroidAppStoreLink { get; set; }

		string IosAppLastVersion { get; set; }
		string IosAppMinVersion { get; set; }
		string IosAppStoreLink { get; }
		string IosAppStoreRatingLink { get; }
		string IxsaVexIosAppStoreLink { get; set; }
		string PeEvtIosAppStoreLink { get; set; }
		string PeRechercheIosAppStoreLink { get; set; }
		string MinimumNbEventUntilBanner { get; set; }
	}
}

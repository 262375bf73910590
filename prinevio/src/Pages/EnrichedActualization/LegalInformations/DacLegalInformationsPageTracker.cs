/*
 * Sends analytics for the legal information page, choosing between two parallel key sets depending
 * on whether the declaration is the light variant. PageLaunched takes the flag from the
 * declaration and records a screen view carrying the view model and declaration. The click methods
 * take the flag as a bool and record plain events through the same injected proxy.
 */
using SeldeTo.Analytics;
using prinevio.Sources.Model.EnrichedActualization.Declaration;

namespace prinevio.Sources.Pages.EnrichedActualization.LegalInformations
{
    public class DacLegalInformationsPageTracker : IDacLegalInformationsPageTracker
	{
		/// <summary>
		/// Keys come in pairs, each standard key with a DacLight twin below; adding an event means
		/// adding both so every ternary has two branches.
		/// </summary>
		public const string PageLaunchedKey = "DacLegalInformationsPageTracker.pageLaunched";
		public const string CancelClickedKey = "DacLegalInformationsPageTracker.cancelClicked";
		public const string GoBackKey = "DacLegalInformationsPageTracker.goBack";
		public const string GoToNextPageKey = "DacLegalInformationsPageTracker.goToNextPage";

		public const string DacLightPageLaunchedKey = "DacLegalInformationsPageTracker.pageLaunchedDacLight";
		public const string DacLightCancelClickedKey = "DacLegalInformationsPageTracker.cancelClickedDacLight";
		public const string DacLightGoBackKey = "DacLegalInformationsPageTracker.goBackDacLight";
		public const string DacLightGoToNextPageKey = "DacLegalInformationsPageTracker.goToNextPageDacLight";

		private readonly IAnalyticsProxy _proxy;

		public DacLegalInformationsPageTracker(IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}

		/// <summary>
		/// IsDacLight is read from declaration, so a null declaration throws before anything
		/// reaches the proxy.
		/// </summary>
		public virtual void PageLaunched(IDacLegalInformationsViewModel vm, IEnrichedActualizationDeclaration declaration)
		{
			var key = declaration.IsDacLight ? DacLightPageLaunchedKey : PageLaunchedKey;
			_proxy.Screen(key, vm, declaration);
		}

		/// <summary>
		/// The caller supplies the variant flag; for example true sends the cancelClickedDacLight
		/// key, false the plain cancelClicked key.
		/// </summary>
		public virtual void CancelClicked(bool isDacLight)
		{
			var key = isDacLight ? DacLightCancelClickedKey : CancelClickedKey;
			_proxy.Event(key);
		}

		public virtual void GoBackClicked(bool isDacLight)
		{
			var key = isDacLight ? DacLightGoBackKey : GoBackKey;
			_proxy.Event(key);
		}

		public virtual void GoToNextPage(bool isDacLight)
		{
			var key = isDacLight ? DacLightGoToNextPageKey : GoToNextPageKey;
			_proxy.Event(key);
		}
	}
}

/*
 * Forwards user actions on the compensation payments page to an analytics proxy, pairing each
 * action with a constant key and the page's view model. The page launch goes through Screen, while
 * button clicks and popup outcomes go through Event. Every method is virtual, so a subclass can
 * replace any of them.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Compensation.Payments;

public class CompensationPaymentsPageTracker
{
	/// <summary>
	/// The keys are public constants, so other code can match recorded screens and events against
	/// these exact strings.
	/// </summary>
	public const string PageLaunchedKey = "CompensationPaymentsPageTracker.pageLaunched";
	public const string GoBackButtonClickedKey = "CompensationPaymentsPageTracker.goBackButtonClicked";
	public const string ReportAnIssueClickedKey = "CompensationPaymentsPageTracker.reportAnIssueClicked";
	
	public const string TaxRateHelpButtonClickedKey = "CompensationPaymentsPageTracker.taxRateHelpButtonClicked";
	public const string TaxRateHelpPopupClosedKey = "CompensationPaymentsPageTracker.taxRateHelpPopupClosed";

	public const string PopupNavigateToAttestationKey = "CompensationPaymentsPageTracker.popupNavigateToAttestation";

	/// <summary>
	/// Supplied through the constructor and used by every tracking method.
	/// </summary>
	private readonly IAnalyticsProxy _proxy;

	public CompensationPaymentsPageTracker(IAnalyticsProxy proxy)
	{
		_proxy = proxy;
	}

	public virtual void PageLaunched(CompensationPaymentsViewModel vm)
	{
		_proxy.Screen(PageLaunchedKey, vm);
	}

	public virtual void GoBackButtonClicked(CompensationPaymentsViewModel vm)
	{
		_proxy.Event(GoBackButtonClickedKey, vm);
	}

	public virtual void ReportAnIssueClicked(CompensationPaymentsViewModel vm)
	{
		_proxy.Event(ReportAnIssueClickedKey, vm);
	}

	public virtual void HelpButtonClicked(CompensationPaymentsViewModel vm)
	{
		_proxy.Event(TaxRateHelpButtonClickedKey, vm);
	}

	public virtual void TaxRateHelpPopupClosed(CompensationPaymentsViewModel vm)
	{
		_proxy.Event(TaxRateHelpPopupClosedKey, vm);
	}

	public virtual void NavigatedToAttestationsPageFromPopup(CompensationPaymentsViewModel vm)
	{
		_proxy.Event(PopupNavigateToAttestationKey, vm);
	}
}

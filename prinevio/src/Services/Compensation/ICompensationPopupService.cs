/*
 * Shows the withholding tax help popup for the given payment data and reports whether it was
 * simply closed or whether going to attestation was requested.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.PaymentsAndDebts;

namespace prinevio.Sources.Services.Compensation
{
    public interface ICompensationPopupService
    {
        Task<WithholdingTaxHelpResult> ShowWithholdingTaxHelpPopup(PaymentsData data);
    }

    public enum WithholdingTaxHelpResult
    {
        Closed,
        GoToAttestationRequested
    }
}

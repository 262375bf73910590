/*
 * Clock that supplies two integer years, a current year and a start year.
 */
namespace prinevio.Sources.Services.Attestations
{
    public interface IAttestationWithHoldingTaxClockService
    {
        int GetCurrentYear();

        int GetStartYear();
    }
}

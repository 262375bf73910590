/*
 * Boolean checks on starting the Dac flow and on Dac or DacLight eligibility.
 */
namespace prinevio.Sources.Services.StatusUpdate.Commons
{
    public interface IStatusUpdateConfigurationManager
    {
        bool CanStartDacFlow();

        bool IsUserEligibleToDac();
        bool IsUserEligibleToDacLight();
    }
}

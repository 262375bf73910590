/*
 * Implements the checker so that it reports a match only when the requested mask includes the
 * Unknown bit.
 */
namespace NormeZo.CrossDevice.Info
{
	public class UnknownDeviceIdentifierCheckerService : IDeviceIdentifierCheckerService
	{
		public UnknownDeviceIdentifierCheckerService()
		{
		}

		bool IDeviceIdentifierCheckerService.IsDeviceCheckNameIdentifier(DeviceNameIdentifier checkNameIdentifier)
		{
			return checkNameIdentifier.HasFlag(DeviceNameIdentifier.Unknown);
		}
	}
}

/*
 * Outcome of AskAndVerify, adding Failed and Forgotten to success and cancel.
 */
namespace prinevio.Sources.Model.PinCode
{
	public enum PinCodeVerifyResultStatus
	{
		Succeeded,
		Canceled,
		Failed,
		Forgotten
	}
}

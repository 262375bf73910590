/*
 * PIN code manager: create, modify, verify and clear a code, with PinCodeSet and
 * WillAskAndVerifyPinCode events.
 */
using System;
using System.Threading.Tasks;

namespace prinevio.Sources.Model.PinCode
{
	public interface IPinCodeManager
	{
		event EventHandler<PinCodeFlowEventArgs> PinCodeSet;

		event EventHandler WillAskAndVerifyPinCode;

		/// <summary>
		/// Default argument values are compiled into each caller, so a change here reaches callers
		/// only after they are rebuilt.
		/// </summary>
		Task<PinCodeManagerResultStatus> CreateCode(bool canGoBack = false, bool cancelRequiresConfirmation = true, bool goBackOnExit = false);

		Task<PinCodeManagerResultStatus> ModifyCode();

		Task<PinCodeVerifyResultStatus> AskAndVerify();

		bool IsCodeSet();

		void Clear();
	}
}

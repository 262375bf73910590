/*
 * Signature for a check that accepts or rejects an entered PIN code.
 */
namespace prinevio.Sources.Pages.Auth.PinCode.Components
{
	public delegate bool CodeValidatorDelegate(string pinCode);
}

/*
 * The three PIN flows; Authentication is first, so it is the default.
 */
namespace prinevio.Sources.Model.PinCode
{
	public enum PinCodeFlow
	{
		Authentication,
		Creation,
		Modification
	}
}

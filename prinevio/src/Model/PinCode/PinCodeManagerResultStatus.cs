/*
 * Outcome of CreateCode and ModifyCode; Succeeded is first and so is the default.
 */
namespace prinevio.Sources.Model.PinCode
{
    public enum PinCodeManagerResultStatus
    {
        Succeeded,
        Canceled,
        GoneBack
    }
}

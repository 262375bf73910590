namespace prinevio.Sources.Services.Auth.PinCode
{
    /// <summary>
    /// The local authentication by PIN code.
    /// </summary>
    public interface IPinCodeAuthService : ILocalAuthService
    {
    }
}

namespace prinevio.Sources.Services.Auth.Fingerprint
{
    /// <summary>
    /// The local authentication by fingerprint or face.
    /// </summary>
    public interface IFingerprintAuthService : ILocalAuthService
    {
    }
}

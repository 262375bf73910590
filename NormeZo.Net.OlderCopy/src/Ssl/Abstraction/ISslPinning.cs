namespace NormeZo.Net.Ssl.Abstraction
{
    // http://security.stackexchange.com/questions/49074/about-ssl-pinning-for-public-key
    public interface ISslPinning
    {
        /// <summary>
        /// Should be called to all hosts where SSL pinning is desired.
        /// </summary>
        /// <param name="host">Host.</param>
        /// <param name="pubKey">Public key from certificate.</param>
        void AddTrustedCertificate(string host, string pubKey);
    }
}

/*
 * Pins server public keys per host for HttpWebRequest connections through a process-wide
 * certificate validation callback that is registered at construction. Hosts added with
 * AddTrustedCertificate must present exactly the stored key string. Unlisted hosts fall back to
 * the ordinary policy check, and any other sender is rejected.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Serilog;
using NormeZo.Net.Ssl.Abstraction;

namespace NormeZo.Net.Ssl
{
    public class SslPinning : ISslPinning
    {
        private readonly Dictionary<string, string> _trustStore;
        private readonly ILogger Logger = Log.ForContext<SslPinning>();

        public SslPinning()
        {
            _trustStore = new Dictionary<string, string>();
            ServicePointManager.ServerCertificateValidationCallback += PinPublicKey;
        }

        public void AddTrustedCertificate(string host, string pubKey)
        {
            // Dictionary.Add throws ArgumentException for a host that is already stored, and host
            // keys compare as exact, case-sensitive strings.
            _trustStore.Add(host, pubKey);
        }
        
        private bool PinPublicKey(object sender, X509Certificate certificate, X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            if (certificate == null)
            {
                return false;
            }

            // Stored pins are compared against this string form of the key.
            var certificatePublicKey = certificate.GetPublicKeyString();
            if (sender is HttpWebRequest request)
            {
                var host = request.Host;

                if (_trustStore.ContainsKey(host) && !_trustStore[host].Equals(certificatePublicKey))
                {
                    Logger.Error("Invalid certificate host:{0}, certificate:{1}", host, certificatePublicKey);
                    return false;
                }

                if (!_trustStore.ContainsKey(host))
                {
                    return sslPolicyErrors == SslPolicyErrors.None;
                }
                
                // A matching pin is accepted even when sslPolicyErrors reports chain or name
                // errors.
                return true;
            }
            return false;
        }
    }
}

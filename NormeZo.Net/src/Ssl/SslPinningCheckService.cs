/*
 * Validates server certificates by public-key pinning per host, for use as the certificate
 * callback that HttpClientBuilder sets. PinPublicKey works out the host from the sender. A host in
 * the trust store must present one of its listed public keys, while any other host falls back to
 * the platform's policy result. A pin mismatch is logged and reported through
 * HostValidationFailed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using NormeZo.LoggerFacade;

namespace NormeZo.Net.Ssl
{
	public class SslPinHostFailedArgs : EventArgs
	{
		public readonly string Host;
		public readonly string PubKey;

		public SslPinHostFailedArgs(string host, string pubKey)
		{
			Host = host;
			PubKey = pubKey;
		}
	}

	public class SslPinningCheckService : ISslPinningCheckService
	{
		private readonly ILogger Logger = Log.ForContext<SslPinningCheckService>();
		/// <summary>
		/// Maps a host to its accepted public key strings; the default comparer makes host lookups
		/// case-sensitive.
		/// </summary>
		private readonly Dictionary<string, IEnumerable<string>> _trustStore;

		/// <summary>
		/// Starts with a no-op handler so the event can be raised without a null check.
		/// </summary>
		public event EventHandler<SslPinHostFailedArgs> HostValidationFailed = (a, b) => { };

		public SslPinningCheckService()
		{
			_trustStore = new Dictionary<string, IEnumerable<string>>();
		}

		public void AddTrustedCertificate(string host, string pubKey)
		{
			// Dictionary.Add throws ArgumentException if the host is already registered, so all
			// keys for a host must be given in one call.
			_trustStore.Add(host, new List<string> { pubKey });
		}

		public void AddTrustedCertificates(string host, IEnumerable<string> pubKeys)
		{
			_trustStore.Add(host, pubKeys);
		}

		public void RemoveCertificates()
		{
			_trustStore.Clear();
		}

		public bool PinPublicKey(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			if (certificate == null)
			{
				return false;
			}

			var host = DecodeHost(sender);

			if (host == null)
			{
				return false;
			}

			// For a pinned host the policy errors are not consulted: a matching key accepts the
			// connection and a mismatch rejects it.
			if (_trustStore.ContainsKey(host))
			{
				var publicKey = certificate.GetPublicKeyString();

				var trustCertificates = _trustStore[host];
				if (trustCertificates != null)
				{
					foreach (var trustedCertificate in trustCertificates)
					{
						if (trustedCertificate != null 
							&& AreKeysEqualCaseInsensitive(trustedCertificate, publicKey)) 
						{
							return true;
						}
					}
				}

				Logger.Error("Invalid certificate host:{0}, certificate:{1}", host, publicKey);
				HostValidationFailed(this, new SslPinHostFailedArgs(host, publicKey));
				return false;
			}

			return sslPolicyErrors == SslPolicyErrors.None;
		}

		private string DecodeHost(object sender)
		{
			if (sender == null)
			{
				return null;
            }

            System.Uri uri;
			string host = null;
			if (sender is HttpRequestMessage)
			{
				host = (sender as HttpRequestMessage).RequestUri.Host;
			}
			else if (sender is HttpWebRequest)
			{
				host = (sender as HttpWebRequest).Host;
			}
			else if (sender is string)
			{
                var uriStr = sender as string;
                if (uriStr.Contains("://"))
                {
                    try
                    {
                        uri = new Uri(sender as string);
                        host = uri.Host;
                    }
                    catch
                    {
                        // failed to create uri, no host will be found
                    } 
                }
                else
                {
                    host = uriStr;
                }
            }

			return host;
		}

        private bool AreKeysEqualCaseInsensitive(string key1, string key2)
        {
            // Ignores case, so hex keys written in either letter case match.
            return String.Compare(key1, key2, true) == 0;
        }
	}
}

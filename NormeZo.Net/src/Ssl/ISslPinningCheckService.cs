using System;
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace NormeZo.Net.Ssl
{
	/// <summary>
	/// Public-key pinning per host, checked from the HttpClient certificate validation callback.
	/// </summary>
	public interface ISslPinningCheckService
	{
		event EventHandler<SslPinHostFailedArgs> HostValidationFailed;

		void AddTrustedCertificates(string host, IEnumerable<string> pubKeys);

		bool PinPublicKey(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors);
	}
}

// Stand-in for Plugin.Fingerprint: CrossFingerprint.Current, the stand-in phone's fingerprint sensor.
// The phone sets FingerprintImplementation.Sensor, which shows the request on the phone's screen and
// answers whether the finger matched; with no sensor set, no biometrics are available.
using System;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Fingerprint.Abstractions;

namespace Plugin.Fingerprint
{
	public static class CrossFingerprint
	{
		public static IFingerprint Current { get; } = new FingerprintImplementation();
	}

	public class FingerprintImplementation : IFingerprint
	{
		// Set by the stand-in phone.
		public static Func<AuthenticationRequestConfiguration, Task<FingerprintAuthenticationResult>> Sensor { get; set; }

		public Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false) =>
			Task.FromResult(Sensor != null);

		public Task<AuthenticationType> GetAuthenticationTypeAsync() =>
			Task.FromResult(Sensor != null ? AuthenticationType.Fingerprint : AuthenticationType.None);

		public Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig,
			CancellationToken cancellationToken = default(CancellationToken))
		{
			var sensor = Sensor;
			return sensor != null
				? sensor(authRequestConfig)
				: Task.FromResult(new FingerprintAuthenticationResult { Status = FingerprintAuthenticationResultStatus.NotAvailable });
		}
	}
}

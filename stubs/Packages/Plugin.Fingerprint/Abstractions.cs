// Stand-in for Plugin.Fingerprint: the biometric interface, request and result types the project uses.
using System.Threading;
using System.Threading.Tasks;

namespace Plugin.Fingerprint.Abstractions
{
	public enum AuthenticationType
	{
		None,
		Fingerprint,
		Face
	}

	public enum FingerprintAuthenticationResultStatus
	{
		/// <summary>
		/// Succeeded comes first, so an unset Status means Succeeded here, while in
		/// Plugin.Fingerprint the first member is Unknown.
		/// </summary>
		Succeeded,
		Failed,
		Canceled,
		TooManyAttempts,
		NotAvailable
	}

	public class AuthenticationRequestConfiguration
	{
		public AuthenticationRequestConfiguration(string title, string reason)
		{
			Title = title;
			Reason = reason;
		}

		public string Title { get; }

		public string Reason { get; }

		public string CancelTitle { get; set; }

		public string FallbackTitle { get; set; }

		public bool AllowAlternativeAuthentication { get; set; }
	}

	public class FingerprintAuthenticationResult
	{
		public FingerprintAuthenticationResultStatus Status { get; set; }

		public string ErrorMessage { get; set; }
	}

	public interface IFingerprint
	{
		Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false);

		Task<AuthenticationType> GetAuthenticationTypeAsync();

		Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig,
			CancellationToken cancellationToken = default(CancellationToken));
	}
}

using System;

namespace SeldeTo.Core.Services.Onboarding.Manager {
	/// <summary>
	/// Onboarding step whose values are fixed at construction. Version and VersionToSetAsDone must
	/// be greater than 0, or AddOnboardingManager throws.
	/// </summary>
	public class DefaultOnboardingManager : IOnboardingManager {
		readonly int _version;
		readonly string _rootPageKey;
		readonly int _versionToSetAsDone;

		/// <summary>
		/// Initializes a new instance of the <see cref="SeldeTo.Core.Services.Onboarding.Manager.DefaultOnboardingManager"/> class.
		/// </summary>
		/// <param name="rootPageKey">The Root Page key uses to set the main page.</param>
		/// <param name="version">Version. Must be greater than 0.</param>
		/// <param name="versionToSetAsDone">Version to set as done.</param>
		public DefaultOnboardingManager(string rootPageKey, int version = 1, int versionToSetAsDone = 1) 
		{
			_version = version;
			_rootPageKey = rootPageKey;
			_versionToSetAsDone = versionToSetAsDone;
		}

		/// <summary>
		/// Same fields as the main constructor, but with version first and no default values.
		/// </summary>
		[Obsolete("Use constructor with default parameters")]
		public DefaultOnboardingManager(int version, string rootPageKey, int versionToSetAsDone) {
			_version = version;
			_rootPageKey = rootPageKey;
			_versionToSetAsDone = versionToSetAsDone;
		}

		#region IOnboardingManager implementation
		/// <summary>
		/// Version of this Onboarding
		/// Must be greater than 0
		/// </summary>
		/// <value>The version.</value>
		public int Version {
			get { return _version; }
		}

		/// <summary>
		/// Gets the root page key.
		/// </summary>
		/// <value>The root page key.</value>
		public string RootPageKey {
			get { return _rootPageKey; }
		}

		/// <summary>
		/// Gets the version to set as done.
		/// </summary>
		/// <value>The version to set as done.</value>
		public int VersionToSetAsDone {
			get { return _versionToSetAsDone; }
		}

		/// <summary>
		/// Determines whether this instance can [be launched after onboarding] the specified lastShownOnboardingVersion.
		/// </summary>
		/// <returns><c>true</c> if this instance can be launched after onboarding] the specified lastShownOnboardingVersion; otherwise, <c>false</c>.</returns>
		/// <param name="lastShownOnboardingVersion">Last shown onboarding version.</param>
		public bool CanBeLaunchedAfterOnboarding(int lastShownOnboardingVersion)
		{
			// Always false, so once this session has completed one onboarding, the next pending
			// one stops the loop and the main page is shown instead.
			return false;
		}
		#endregion
	}
}

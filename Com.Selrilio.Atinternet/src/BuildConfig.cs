/*
 * Mirrors the Java BuildConfig class of the com.selrilio.atinternet package. Its values are C#
 * constants fixed when this assembly is built, so reading them never touches the JVM. Because they
 * are const, they are copied into every assembly that reads them, and a changed value reaches
 * those callers only after they are rebuilt. The peer plumbing below (_members, class_ref, the
 * threshold members and the two constructors) is needed only to create or wrap an actual Java
 * BuildConfig object.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Selrilio.Atinternet
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.selrilio.atinternet']/class[@name='BuildConfig']"
	[global::Android.Runtime.RegisterAttribute ("com/selrilio/atinternet/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.selrilio.atinternet']/class[@name='BuildConfig']/field[@name='APPLICATION_ID']"
		[global::Android.Runtime.Register ("APPLICATION_ID")]
		public const string ApplicationId = (string) "com.selrilio.atinternet";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.selrilio.atinternet']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
		[global::Android.Runtime.Register ("BUILD_TYPE")]
		public const string BuildType = (string) "release";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.selrilio.atinternet']/class[@name='BuildConfig']/field[@name='DEBUG']"
		[global::Android.Runtime.Register ("DEBUG")]
		public const bool Debug = (bool) false;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.selrilio.atinternet']/class[@name='BuildConfig']/field[@name='FLAVOR']"
		[global::Android.Runtime.Register ("FLAVOR")]
		public const string Flavor = (string) "";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.selrilio.atinternet']/class[@name='BuildConfig']/field[@name='VERSION_CODE']"
		[global::Android.Runtime.Register ("VERSION_CODE")]
		public const int VersionCode = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.selrilio.atinternet']/class[@name='BuildConfig']/field[@name='VERSION_NAME']"
		[global::Android.Runtime.Register ("VERSION_NAME")]
		public const string VersionName = (string) "1.0";

		/// <summary>
		/// This is the raw JNI handle of the Java BuildConfig class, taken from the shared _members
		/// table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an already existing Java object without running the Java constructor.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/selrilio/atinternet/BuildConfig", typeof (BuildConfig));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.selrilio.atinternet']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached to this peer, so the
			// constructor must not create a second one.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance obtains the Java object for the runtime type, SetHandle binds it
			// to this peer, and FinishCreateInstance completes the no-argument constructor call.
			// Binding before finishing lets Java code run by the constructor reach this managed
			// peer.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

	}
}

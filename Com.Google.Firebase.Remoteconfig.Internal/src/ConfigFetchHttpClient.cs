/*
 * Wraps a Java class for .NET for Android so that managed code can construct it and read two long
 * values from it. The public constructor marshals a Context, three strings and two longs into a
 * JNI argument buffer. It then asks the shared _members table to create the Java instance and
 * adopts the returned handle. Each property getter calls the matching Java getter through
 * _members. Each static n_ method, with its cached delegate, lets Java calls reach a managed
 * subclass that overrides the property.
 */
namespace Com.Google.Firebase.Remoteconfig.Internal
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.firebase.remoteconfig.internal']/class[@name='ConfigFetchHttpClient']"
	[global::Android.Runtime.Register("com/google/firebase/remoteconfig/internal/ConfigFetchHttpClient", DoNotGenerateAcw = true)]
	public class ConfigFetchHttpClient : global::Java.Lang.Object
	{


		/// <summary>
		/// Raw JNI class handle, read from the same _members table as ThresholdClass, so both
		/// always name one Java class.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning _members makes the base-class invocation helpers resolve methods against this
		/// Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and managed type this binding
		/// stands for. The invocation helpers compare an instance's runtime type with them to
		/// choose virtual or non-virtual dispatch, so a managed override that calls base does not
		/// loop back into itself.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer decides whether this
		/// wrapper takes over the given reference.
		/// </summary>
		protected ConfigFetchHttpClient (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.firebase.remoteconfig.internal']/class[@name='ConfigFetchHttpClient']/constructor[@name='ConfigFetchHttpClient' and count(parameter)=6 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='long'] and parameter[6][@type='long']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;JJ)V", "")]
		public unsafe ConfigFetchHttpClient (global::Android.Content.Context? context, string? appId, string? apiKey, string? @namespace, long connectTimeoutInSeconds, long readTimeoutInSeconds)
			: base (
				global::System.IntPtr.Zero,
				global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a peer already exists, for example when Java
			// constructed a managed subclass, so no second Java object is created.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// The Java strings are created before the try so that the finally can release every
			// local reference on both success and failure.
			global::System.IntPtr native_appId = global::Android.Runtime.JNIEnv.NewString (appId);
			global::System.IntPtr native_apiKey = global::Android.Runtime.JNIEnv.NewString (apiKey);
			global::System.IntPtr native_namespace = global::Android.Runtime.JNIEnv.NewString (@namespace);
			// The signature is decoded as one Context, three Strings, two J (long) parameters and
			// V (void), matching the six slots filled below.
			const string __id = "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;JJ)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [6];
				// A null context becomes a null JNI reference instead of a dereference.
				__args [0] = new global::Java.Interop.JniArgumentValue ((context == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_appId);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_apiKey);
				__args [3] = new global::Java.Interop.JniArgumentValue (native_namespace);
				__args [4] = new global::Java.Interop.JniArgumentValue (connectTimeoutInSeconds);
				__args [5] = new global::Java.Interop.JniArgumentValue (readTimeoutInSeconds);
				// Passing GetType() instead of this class lets a managed subclass be instantiated
				// as its own Java type.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// TransferLocalRef hands the new local reference to the wrapper, so it needs no
				// separate delete.
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_appId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_apiKey);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_namespace);
				// Keeps context reachable until the JNI calls above have finished with its handle.
				global::System.GC.KeepAlive (context);
			}
		}
	
		/// <summary>
		/// Java-to-managed delegate for getConnectTimeoutInSeconds, created on first request by the
		/// handler named in the Register attribute and reused afterwards.
		/// </summary>
		static global::System.Delegate? cb_getConnectTimeoutInSeconds;
#pragma warning disable 0169
		static global::System.Delegate GetGetConnectTimeoutInSecondsHandler ()
		{
			if (cb_getConnectTimeoutInSeconds is null)
				cb_getConnectTimeoutInSeconds = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetConnectTimeoutInSeconds);
			return cb_getConnectTimeoutInSeconds;
		}

		static long n_GetConnectTimeoutInSeconds (nint jnienv, nint native__this)
		{
			// DoNotTransfer is used because the reference belongs to the Java caller. The property
			// call then reaches any managed override.
			global::Com.Google.Firebase.Remoteconfig.Internal.ConfigFetchHttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Google.Firebase.Remoteconfig.Internal.ConfigFetchHttpClient> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.ConnectTimeoutInSeconds;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.remoteconfig.internal']/class[@name='ConfigFetchHttpClient']/method[@name='getConnectTimeoutInSeconds' and count(parameter)=0]"
		public virtual unsafe long ConnectTimeoutInSeconds {
			[global::Android.Runtime.Register ("getConnectTimeoutInSeconds", "()J", "GetGetConnectTimeoutInSecondsHandler")]
			get {
				const string __id = "getConnectTimeoutInSeconds.()J";
				try {
					// The method ID is looked up by the name-and-signature key in __id. A null
					// argument pointer fits the zero-parameter ()J signature.
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Same callback pattern as the connect timeout, for getReadTimeoutInSeconds.
		/// </summary>
		static global::System.Delegate? cb_getReadTimeoutInSeconds;
#pragma warning disable 0169
		static global::System.Delegate GetGetReadTimeoutInSecondsHandler ()
		{
			if (cb_getReadTimeoutInSeconds is null)
				cb_getReadTimeoutInSeconds = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetReadTimeoutInSeconds);
			return cb_getReadTimeoutInSeconds;
		}

		static long n_GetReadTimeoutInSeconds (nint jnienv, nint native__this)
		{
			global::Com.Google.Firebase.Remoteconfig.Internal.ConfigFetchHttpClient __this = global::Java.Lang.Object.GetObject<global::Com.Google.Firebase.Remoteconfig.Internal.ConfigFetchHttpClient> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.ReadTimeoutInSeconds;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.remoteconfig.internal']/class[@name='ConfigFetchHttpClient']/method[@name='getReadTimeoutInSeconds' and count(parameter)=0]"
		public virtual unsafe long ReadTimeoutInSeconds {
			[global::Android.Runtime.Register ("getReadTimeoutInSeconds", "()J", "GetGetReadTimeoutInSecondsHandler")]
			get {
				const string __id = "getReadTimeoutInSeconds.()J";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Binds the Java class path to this managed type; every lookup above goes through it by
		/// its __id key.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/firebase/remoteconfig/internal/ConfigFetchHttpClient", typeof (ConfigFetchHttpClient));
	}
}

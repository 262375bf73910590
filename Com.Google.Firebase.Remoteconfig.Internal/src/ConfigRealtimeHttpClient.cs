/*
 * Exposes a Java realtime-config HTTP client object to .NET code by forwarding each property and
 * method to the Java method with the same JNI name and signature. Every managed call looks its
 * method up through the shared static _members table, passes object arguments as JNI handles (a
 * null argument becomes a Java null) and wraps any returned object in a managed peer. The reverse
 * path lets Java call into a managed subclass: each Register attribute names a static handler
 * getter whose cached delegate unwraps the Java receiver and arguments and then calls the virtual
 * member. The managed side enforces no call order between these members.
 */
using Android.Runtime;
using System;
using Java.Interop;

namespace Com.Google.Firebase.Remoteconfig.Internal {
	/// <summary>
	/// Register maps this managed type onto the existing Java class, and DoNotGenerateAcw tells the
	/// Android build not to emit a Java callable wrapper for it, because the Java class already
	/// exists.
	/// </summary>
	[Register ("com/google/firebase/remoteconfig/internal/ConfigRealtimeHttpClient", DoNotGenerateAcw=true)]
	public class ConfigRealtimeHttpClient : global::Java.Lang.Object {
		/// <summary>
		/// Cached connector delegates, one for each overridable Java method. Each stays null until
		/// its Get...Handler getter first runs and is reused after that.
		/// </summary>
		static Delegate cb_getBackoffEndTime;
		static Delegate cb_getNumberOfFailedStreams;
		static Delegate cb_beginRealtimeHttpStream;
		static Delegate cb_closeRealtimeHttpStream_Ljava_net_HttpURLConnection_;
		static Delegate cb_createRealtimeConnection;
		static Delegate cb_retryHttpConnectionWhenBackoffEnds;
		static Delegate cb_startAutoFetch_Ljava_net_HttpURLConnection_;
		static Delegate cb_startHttpConnection;

		/// <summary>
		/// JNI class handle for the bound Java type, read from _members. The new modifier hides the
		/// base class's value, so code using this type gets this class's handle and not that of
		/// java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared member table to the base Java.Lang.Object, so that base code resolves
		/// methods against this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and managed type this binding
		/// stands for. When an instance's runtime type differs (a managed subclass), the runtime
		/// can invoke the Java implementation non-virtually, so an override that calls base does
		/// not loop back into itself.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java instance, and transfer says
		/// whether the wrapper takes over the given reference. It is the only constructor, so
		/// managed code cannot create a new Java instance through this type.
		/// </summary>
		protected ConfigRealtimeHttpClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Builds the delegate that JNI registration binds to getBackoffEndTime for managed
		/// subclasses on first use, and caches it in cb_getBackoffEndTime.
		/// </summary>
		static Delegate GetGetBackoffEndTimeHandler ()
		{
			if (cb_getBackoffEndTime == null)
				cb_getBackoffEndTime = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBackoffEndTime);
			return cb_getBackoffEndTime;
		}

		/// <summary>
		/// Java enters here when it calls getBackoffEndTime on a managed subclass. DoNotTransfer is
		/// used because the receiver reference stays owned by the JNI caller. The Date result goes
		/// back as a new local reference, which is a null handle when the property yields null.
		/// </summary>
		static IntPtr n_GetBackoffEndTime (IntPtr jnienv, IntPtr native__this)
		{
			Com.Google.Firebase.Remoteconfig.Internal.ConfigRealtimeHttpClient __this = global::Java.Lang.Object.GetObject<Com.Google.Firebase.Remoteconfig.Internal.ConfigRealtimeHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.BackoffEndTime);
		}

		/// <summary>
		/// TransferLocalRef hands the local reference returned by Java to the Date wrapper, which
		/// then owns its release. A null Java result yields a null Date.
		/// </summary>
		[Register ("getBackoffEndTime", "()Ljava/util/Date;", "GetGetBackoffEndTimeHandler")]
		public virtual unsafe global::Java.Util.Date BackoffEndTime {
			get {
				const string __id = "getBackoffEndTime.()Ljava/util/Date;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetNumberOfFailedStreamsHandler ()
		{
			if (cb_getNumberOfFailedStreams == null)
				cb_getNumberOfFailedStreams = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetNumberOfFailedStreams);
			return cb_getNumberOfFailedStreams;
		}

		/// <summary>
		/// The int is returned unchanged, because a primitive needs no handle conversion in either
		/// direction.
		/// </summary>
		static int n_GetNumberOfFailedStreams (IntPtr jnienv, IntPtr native__this)
		{
			Com.Google.Firebase.Remoteconfig.Internal.ConfigRealtimeHttpClient __this = global::Java.Lang.Object.GetObject<Com.Google.Firebase.Remoteconfig.Internal.ConfigRealtimeHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NumberOfFailedStreams;
		}

		/// <summary>
		/// Reads the Java int directly with no wrapping or reference bookkeeping. The value's range
		/// and meaning come from the Java implementation.
		/// </summary>
		[Register ("getNumberOfFailedStreams", "()I", "GetGetNumberOfFailedStreamsHandler")]
		public virtual unsafe int NumberOfFailedStreams {
			get {
				const string __id = "getNumberOfFailedStreams.()I";
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		static Delegate GetBeginRealtimeHttpStreamHandler ()
		{
			if (cb_beginRealtimeHttpStream == null)
				cb_beginRealtimeHttpStream = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_BeginRealtimeHttpStream);
			return cb_beginRealtimeHttpStream;
		}

		/// <summary>
		/// This entry point is reached only for managed subclasses that override
		/// BeginRealtimeHttpStream. It forwards with no arguments and no result.
		/// </summary>
		static void n_BeginRealtimeHttpStream (IntPtr jnienv, IntPtr native__this)
		{
			Com.Google.Firebase.Remoteconfig.Internal.ConfigRealtimeHttpClient __this = global::Java.Lang.Object.GetObject<Com.Google.Firebase.Remoteconfig.Internal.ConfigRealtimeHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.BeginRealtimeHttpStream ();
		}

		/// <summary>
		/// Takes no arguments and returns nothing, so the call carries a null argument array.
		/// </summary>
		[Register ("beginRealtimeHttpStream", "()V", "GetBeginRealtimeHttpStreamHandler")]
		public virtual unsafe void BeginRealtimeHttpStream ()
		{
			const string __id = "beginRealtimeHttpStream.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate GetCloseRealtimeHttpStream_Ljava_net_HttpURLConnection_Handler ()
		{
			if (cb_closeRealtimeHttpStream_Ljava_net_HttpURLConnection_ == null)
				cb_closeRealtimeHttpStream_Ljava_net_HttpURLConnection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CloseRealtimeHttpStream_Ljava_net_HttpURLConnection_);
			return cb_closeRealtimeHttpStream_Ljava_net_HttpURLConnection_;
		}

		/// <summary>
		/// Both the receiver and the connection are unwrapped with DoNotTransfer, since the Java
		/// caller still owns both references.
		/// </summary>
		static void n_CloseRealtimeHttpStream_Ljava_net_HttpURLConnection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_httpURLConnection)
		{
			Com.Google.Firebase.Remoteconfig.Internal.ConfigRealtimeHttpClient __this = global::Java.Lang.Object.GetObject<Com.Google.Firebase.Remoteconfig.Internal.ConfigRealtimeHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.HttpURLConnection httpURLConnection = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (native_httpURLConnection, JniHandleOwnership.DoNotTransfer);
			__this.CloseRealtimeHttpStream (httpURLConnection);
		}

		[Register ("closeRealtimeHttpStream", "(Ljava/net/HttpURLConnection;)V", "GetCloseRealtimeHttpStream_Ljava_net_HttpURLConnection_Handler")]
		public virtual unsafe void CloseRealtimeHttpStream (global::Java.Net.HttpURLConnection httpURLConnection)
		{
			const string __id = "closeRealtimeHttpStream.(Ljava/net/HttpURLConnection;)V";
			// The connection's handle is the only argument, and a null connection reaches Java as
			// null.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((httpURLConnection == null) ? IntPtr.Zero : ((global::Java.Lang.Object) httpURLConnection).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the connection wrapper reachable until the Java call returns, so its
				// handle cannot be released while Java still uses it.
				global::System.GC.KeepAlive (httpURLConnection);
			}
		}

		static Delegate GetCreateRealtimeConnectionHandler ()
		{
			if (cb_createRealtimeConnection == null)
				cb_createRealtimeConnection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CreateRealtimeConnection);
			return cb_createRealtimeConnection;
		}

		/// <summary>
		/// The connection built by the managed override is returned to Java as a fresh local
		/// reference, which Java then owns.
		/// </summary>
		static IntPtr n_CreateRealtimeConnection (IntPtr jnienv, IntPtr native__this)
		{
			Com.Google.Firebase.Remoteconfig.Internal.ConfigRealtimeHttpClient __this = global::Java.Lang.Object.GetObject<Com.Google.Firebase.Remoteconfig.Internal.ConfigRealtimeHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CreateRealtimeConnection ());
		}

		/// <summary>
		/// Wraps the HttpURLConnection that Java returns, and the wrapper takes ownership of the
		/// local reference.
		/// </summary>
		[Register ("createRealtimeConnection", "()Ljava/net/HttpURLConnection;", "GetCreateRealtimeConnectionHandler")]
		public virtual unsafe global::Java.Net.HttpURLConnection CreateRealtimeConnection ()
		{
			const string __id = "createRealtimeConnection.()Ljava/net/HttpURLConnection;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetRetryHttpConnectionWhenBackoffEndsHandler ()
		{
			if (cb_retryHttpConnectionWhenBackoffEnds == null)
				cb_retryHttpConnectionWhenBackoffEnds = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RetryHttpConnectionWhenBackoffEnds);
			return cb_retryHttpConnectionWhenBackoffEnds;
		}

		static void n_RetryHttpConnectionWhenBackoffEnds (IntPtr jnienv, IntPtr native__this)
		{
			Com.Google.Firebase.Remoteconfig.Internal.ConfigRealtimeHttpClient __this = global::Java.Lang.Object.GetObject<Com.Google.Firebase.Remoteconfig.Internal.ConfigRealtimeHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RetryHttpConnectionWhenBackoffEnds ();
		}

		/// <summary>
		/// Void call with no arguments. Any waiting or scheduling tied to the backoff happens
		/// inside the Java method.
		/// </summary>
		[Register ("retryHttpConnectionWhenBackoffEnds", "()V", "GetRetryHttpConnectionWhenBackoffEndsHandler")]
		public virtual unsafe void RetryHttpConnectionWhenBackoffEnds ()
		{
			const string __id = "retryHttpConnectionWhenBackoffEnds.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate GetStartAutoFetch_Ljava_net_HttpURLConnection_Handler ()
		{
			if (cb_startAutoFetch_Ljava_net_HttpURLConnection_ == null)
				cb_startAutoFetch_Ljava_net_HttpURLConnection_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_StartAutoFetch_Ljava_net_HttpURLConnection_);
			return cb_startAutoFetch_Ljava_net_HttpURLConnection_;
		}

		/// <summary>
		/// Marshals in both directions: the connection comes in as a borrowed reference, and the
		/// ConfigAutoFetch result leaves as a new local reference.
		/// </summary>
		static IntPtr n_StartAutoFetch_Ljava_net_HttpURLConnection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_httpURLConnection)
		{
			Com.Google.Firebase.Remoteconfig.Internal.ConfigRealtimeHttpClient __this = global::Java.Lang.Object.GetObject<Com.Google.Firebase.Remoteconfig.Internal.ConfigRealtimeHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Net.HttpURLConnection httpURLConnection = global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection> (native_httpURLConnection, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.StartAutoFetch (httpURLConnection));
		}

		[Register ("startAutoFetch", "(Ljava/net/HttpURLConnection;)Lcom/google/firebase/remoteconfig/internal/ConfigAutoFetch;", "GetStartAutoFetch_Ljava_net_HttpURLConnection_Handler")]
		public virtual unsafe global::Com.Google.Firebase.Remoteconfig.Internal.ConfigAutoFetch StartAutoFetch (global::Java.Net.HttpURLConnection httpURLConnection)
		{
			const string __id = "startAutoFetch.(Ljava/net/HttpURLConnection;)Lcom/google/firebase/remoteconfig/internal/ConfigAutoFetch;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The connection is passed as a single handle argument, and null maps to a Java
				// null.
				__args [0] = new JniArgumentValue ((httpURLConnection == null) ? IntPtr.Zero : ((global::Java.Lang.Object) httpURLConnection).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned ConfigAutoFetch is wrapped with TransferLocalRef, so the managed
				// peer owns that reference.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Firebase.Remoteconfig.Internal.ConfigAutoFetch> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (httpURLConnection);
			}
		}

		static Delegate GetStartHttpConnectionHandler ()
		{
			if (cb_startHttpConnection == null)
				cb_startHttpConnection = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartHttpConnection);
			return cb_startHttpConnection;
		}

		static void n_StartHttpConnection (IntPtr jnienv, IntPtr native__this)
		{
			Com.Google.Firebase.Remoteconfig.Internal.ConfigRealtimeHttpClient __this = global::Java.Lang.Object.GetObject<Com.Google.Firebase.Remoteconfig.Internal.ConfigRealtimeHttpClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartHttpConnection ();
		}

		[Register ("startHttpConnection", "()V", "GetStartHttpConnectionHandler")]
		public virtual unsafe void StartHttpConnection ()
		{
			const string __id = "startHttpConnection.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// This member table is used by every call above to find Java methods by name and JNI
		/// signature. Static initialization finishes before any member of the class is used, so its
		/// place at the end of the class does not matter.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/firebase/remoteconfig/internal/ConfigRealtimeHttpClient", typeof (ConfigRealtimeHttpClient));
	}
}

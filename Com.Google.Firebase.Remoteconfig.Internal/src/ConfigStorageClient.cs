/*
 * Binds a Java class that stores a ConfigContainer. An instance comes from the static GetInstance
 * call with a context and a file name, and Read, Write and Clear forward to that Java object.
 * Write and Clear return java.lang.Void, which Java can only fill with null, so their results
 * carry no data. Instance methods use the same pairing of cached connector delegate, native entry
 * point and virtual wrapper as the client binding, while the two static methods are registered
 * with empty connectors and cannot be overridden from managed code.
 */
using Android.Runtime;
using System;
using Java.Interop;

namespace Com.Google.Firebase.Remoteconfig.Internal {
	[Register ("com/google/firebase/remoteconfig/internal/ConfigStorageClient", DoNotGenerateAcw=true)]
	public class ConfigStorageClient : global::Java.Lang.Object {
		/// <summary>
		/// Connector delegates for the three overridable methods, each created on first request and
		/// then reused.
		/// </summary>
		static Delegate cb_clear;
		static Delegate cb_read;
		static Delegate cb_write_Lcom_google_firebase_remoteconfig_internal_ConfigContainer_;

		/// <summary>
		/// JNI class handle for this Java type, taken from the shared member table.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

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
		/// The only constructor, used to wrap Java instances the runtime already holds. New
		/// instances come from GetInstance.
		/// </summary>
		protected ConfigStorageClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Clear);
			return cb_clear;
		}

		/// <summary>
		/// A managed override's Void result is sent back as a local reference, normally a null
		/// handle because Void has no instances.
		/// </summary>
		static IntPtr n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			Com.Google.Firebase.Remoteconfig.Internal.ConfigStorageClient __this = global::Java.Lang.Object.GetObject<Com.Google.Firebase.Remoteconfig.Internal.ConfigStorageClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Clear ());
		}

		/// <summary>
		/// The wrapped result of Clear is always null, so callers should treat this method as void.
		/// </summary>
		[Register ("clear", "()Ljava/lang/Void;", "GetClearHandler")]
		public virtual unsafe global::Java.Lang.Void Clear ()
		{
			const string __id = "clear.()Ljava/lang/Void;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Void> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Static and registered with an empty connector, so Java never routes this call to managed
		/// code. It only invokes the static Java method.
		/// </summary>
		[Register ("clearInstancesForTest", "()V", "")]
		public static unsafe void ClearInstancesForTest ()
		{
			const string __id = "clearInstancesForTest.()V";
			_members.StaticMethods.InvokeVoidMethod (__id, null);
		}

		[Register ("getInstance", "(Landroid/content/Context;Ljava/lang/String;)Lcom/google/firebase/remoteconfig/internal/ConfigStorageClient;", "")]
		public static unsafe global::Com.Google.Firebase.Remoteconfig.Internal.ConfigStorageClient GetInstance (global::Android.Content.Context context, string fileName)
		{
			const string __id = "getInstance.(Landroid/content/Context;Ljava/lang/String;)Lcom/google/firebase/remoteconfig/internal/ConfigStorageClient;";
			// The file name must be turned into a Java string before the call. Its local reference
			// is deleted in the finally block whether the call returns or throws.
			IntPtr native_fileName = JNIEnv.NewString (fileName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_fileName);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned storage client is wrapped with TransferLocalRef, so the managed
				// peer owns the reference.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Firebase.Remoteconfig.Internal.ConfigStorageClient> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_fileName);
				// Keeps the context wrapper alive until the static Java call has finished using
				// its handle.
				global::System.GC.KeepAlive (context);
			}
		}

		static Delegate GetReadHandler ()
		{
			if (cb_read == null)
				cb_read = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Read);
			return cb_read;
		}

		/// <summary>
		/// Returns the container produced by a managed override to Java as a new local reference.
		/// </summary>
		static IntPtr n_Read (IntPtr jnienv, IntPtr native__this)
		{
			Com.Google.Firebase.Remoteconfig.Internal.ConfigStorageClient __this = global::Java.Lang.Object.GetObject<Com.Google.Firebase.Remoteconfig.Internal.ConfigStorageClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Read ());
		}

		/// <summary>
		/// Wraps the ConfigContainer that Java returns, and yields null when Java returns null.
		/// </summary>
		[Register ("read", "()Lcom/google/firebase/remoteconfig/internal/ConfigContainer;", "GetReadHandler")]
		public virtual unsafe global::Com.Google.Firebase.Remoteconfig.Internal.ConfigContainer Read ()
		{
			const string __id = "read.()Lcom/google/firebase/remoteconfig/internal/ConfigContainer;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Google.Firebase.Remoteconfig.Internal.ConfigContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetWrite_Lcom_google_firebase_remoteconfig_internal_ConfigContainer_Handler ()
		{
			if (cb_write_Lcom_google_firebase_remoteconfig_internal_ConfigContainer_ == null)
				cb_write_Lcom_google_firebase_remoteconfig_internal_ConfigContainer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Write_Lcom_google_firebase_remoteconfig_internal_ConfigContainer_);
			return cb_write_Lcom_google_firebase_remoteconfig_internal_ConfigContainer_;
		}

		/// <summary>
		/// Unwraps the container as a borrowed reference, because the Java caller keeps ownership
		/// of it.
		/// </summary>
		static IntPtr n_Write_Lcom_google_firebase_remoteconfig_internal_ConfigContainer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_container)
		{
			Com.Google.Firebase.Remoteconfig.Internal.ConfigStorageClient __this = global::Java.Lang.Object.GetObject<Com.Google.Firebase.Remoteconfig.Internal.ConfigStorageClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Firebase.Remoteconfig.Internal.ConfigContainer container = global::Java.Lang.Object.GetObject<global::Com.Google.Firebase.Remoteconfig.Internal.ConfigContainer> (native_container, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Write (container));
		}

		[Register ("write", "(Lcom/google/firebase/remoteconfig/internal/ConfigContainer;)Ljava/lang/Void;", "GetWrite_Lcom_google_firebase_remoteconfig_internal_ConfigContainer_Handler")]
		public virtual unsafe global::Java.Lang.Void Write (global::Com.Google.Firebase.Remoteconfig.Internal.ConfigContainer container)
		{
			const string __id = "write.(Lcom/google/firebase/remoteconfig/internal/ConfigContainer;)Ljava/lang/Void;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null container reaches Java as null, and GC.KeepAlive below holds the wrapper
				// until the call ends.
				__args [0] = new JniArgumentValue ((container == null) ? IntPtr.Zero : ((global::Java.Lang.Object) container).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Void> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (container);
			}
		}

		/// <summary>
		/// The shared member table that resolves every static and instance call in this class by
		/// JNI name and signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/firebase/remoteconfig/internal/ConfigStorageClient", typeof (ConfigStorageClient));
	}
}

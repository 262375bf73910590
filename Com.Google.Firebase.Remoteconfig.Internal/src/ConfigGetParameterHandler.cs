/*
 * Exposes to C# a Java class that is built from an executor and two cache clients. It answers
 * typed lookups by string key: boolean, byte array, double, long, string and a value object. It
 * also returns a map of all entries and a set of keys under a prefix, and registers listeners.
 * Each public member follows one path: arguments become JNI values, _members invokes the Java
 * method by its name-and-signature key, and the result is converted back to a managed type.
 * Temporary local references are released in finally blocks. Each method also has a static n_
 * callback with a lazily cached delegate, so Java calls reach managed overrides.
 */
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Firebase.Remoteconfig.Internal
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.firebase.remoteconfig.internal']/class[@name='ConfigGetParameterHandler']"
	[global::Android.Runtime.Register ("com/google/firebase/remoteconfig/internal/ConfigGetParameterHandler", DoNotGenerateAcw=true)]
	public class ConfigGetParameterHandler : global::Java.Lang.Object
	{

		/// <summary>
		/// Raw JNI class handle, taken from _members like ThresholdClass so that both refer to the
		/// same Java class.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base-class helpers this class's member table, so method and field IDs resolve
		/// against ConfigGetParameterHandler.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType this identifies the binding's own class. The invocation
		/// helpers use it to tell a plain instance from a managed subclass and choose virtual or
		/// non-virtual calls.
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
		/// Runtime entry point for wrapping a Java object that already exists; transfer says
		/// whether the given reference is adopted.
		/// </summary>
		protected ConfigGetParameterHandler (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.firebase.remoteconfig.internal']/class[@name='ConfigGetParameterHandler']/field[@name='FRC_BYTE_ARRAY_ENCODING']"
		[Register ("FRC_BYTE_ARRAY_ENCODING")]
		public static global::Java.Nio.Charset.Charset? FrcByteArrayEncoding {
			get {
				const string __id = "FRC_BYTE_ARRAY_ENCODING.Ljava/nio/charset/Charset;";
		
				// The static Java field is read again on each access, not cached. TransferLocalRef
				// lets the returned Charset wrapper own the local reference produced by the read.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.Charset> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.firebase.remoteconfig.internal']/class[@name='ConfigGetParameterHandler']/constructor[@name='ConfigGetParameterHandler' and count(parameter)=3 and parameter[1][@type='java.util.concurrent.Executor'] and parameter[2][@type='com.google.firebase.remoteconfig.internal.ConfigCacheClient'] and parameter[3][@type='com.google.firebase.remoteconfig.internal.ConfigCacheClient']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/util/concurrent/Executor;Lcom/google/firebase/remoteconfig/internal/ConfigCacheClient;Lcom/google/firebase/remoteconfig/internal/ConfigCacheClient;)V", "")]
		public unsafe ConfigGetParameterHandler (global::Java.Util.Concurrent.IExecutor? executor, global::Com.Google.Firebase.Remoteconfig.Internal.ConfigCacheClient? activatedConfigsCache, global::Com.Google.Firebase.Remoteconfig.Internal.ConfigCacheClient? defaultConfigsCache)
			: base (
				global::System.IntPtr.Zero,
				global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means activation already bound this instance to a Java object, so
			// creating another would leave two Java peers.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// Decoded as Executor, two ConfigCacheClient parameters and a void return, matching
			// the three argument slots.
			const string __id = "(Ljava/util/concurrent/Executor;Lcom/google/firebase/remoteconfig/internal/ConfigCacheClient;Lcom/google/firebase/remoteconfig/internal/ConfigCacheClient;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				// executor is typed as an interface, so it is cast to Java.Lang.Object to read its
				// handle. An implementation that does not derive from Java.Lang.Object makes this
				// cast throw InvalidCastException. A null executor is passed as a null reference.
				__args [0] = new global::Java.Interop.JniArgumentValue ((executor == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) executor).Handle);
				// The cache clients are bound classes and expose Handle directly; either one may
				// be null and is then passed as IntPtr.Zero.
				__args [1] = new global::Java.Interop.JniArgumentValue ((activatedConfigsCache == null) ? global::System.IntPtr.Zero : activatedConfigsCache.Handle);
				__args [2] = new global::Java.Interop.JniArgumentValue ((defaultConfigsCache == null) ? global::System.IntPtr.Zero : defaultConfigsCache.Handle);
				// Using the runtime type lets a managed subclass be created as its own Java type;
				// the handle is adopted before the Java constructor runs in FinishCreateInstance.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// All three arguments are kept alive until the JNI calls that use their handles
				// have returned.
				global::System.GC.KeepAlive (executor);
				global::System.GC.KeepAlive (activatedConfigsCache);
				global::System.GC.KeepAlive (defaultConfigsCache);
			}
		}

		/// <summary>
		/// Delegate for Java calls of getAll, built once by GetGetAllHandler, the handler named in
		/// the Register attribute, and then reused.
		/// </summary>
		static global::System.Delegate? cb_getAll;
#pragma warning disable 0169
		static global::System.Delegate GetGetAllHandler ()
		{
			if (cb_getAll is null)
				cb_getAll = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAll);
			return cb_getAll;
		}

		static nint n_GetAll (nint jnienv, nint native__this)
		{
			// The Java caller owns the reference, so the lookup uses DoNotTransfer and only finds
			// or creates the managed wrapper.
			global::Com.Google.Firebase.Remoteconfig.Internal.ConfigGetParameterHandler __this = global::Java.Lang.Object.GetObject<global::Com.Google.Firebase.Remoteconfig.Internal.ConfigGetParameterHandler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Reads All, which may be a managed override, and converts the dictionary into a local
			// JNI map reference that is returned to Java.
			return global::Android.Runtime.JavaDictionary<string, global::Com.Google.Firebase.Remoteconfig.Internal.IFirebaseRemoteConfigValue>.ToLocalJniHandle (__this.All);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.remoteconfig.internal']/class[@name='ConfigGetParameterHandler']/method[@name='getAll' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::Com.Google.Firebase.Remoteconfig.Internal.IFirebaseRemoteConfigValue>? All {
			[global::Android.Runtime.Register ("getAll", "()Ljava/util/Map;", "GetGetAllHandler")]
			get {
				const string __id = "getAll.()Ljava/util/Map;";

				try {
			
					// The null argument pointer fits the zero-parameter ()Ljava/util/Map;
					// signature.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Turns the returned java.util.Map handle into a managed IDictionary and takes
					// ownership of the local reference.
					return global::Android.Runtime.JavaDictionary<string, global::Com.Google.Firebase.Remoteconfig.Internal.IFirebaseRemoteConfigValue>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of addListener, created on first request by the connector
		/// named in the Register attribute.
		/// </summary>
		static global::System.Delegate? cb_addListener_Lcom_google_android_gms_common_util_BiConsumer_;
#pragma warning disable 0169
		static global::System.Delegate GetAddListener_Lcom_google_android_gms_common_util_BiConsumer_Handler ()
		{
			if (cb_addListener_Lcom_google_android_gms_common_util_BiConsumer_ is null)
				cb_addListener_Lcom_google_android_gms_common_util_BiConsumer_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddListener_Lcom_google_android_gms_common_util_BiConsumer_);
			return cb_addListener_Lcom_google_android_gms_common_util_BiConsumer_;
		}

		static void n_AddListener_Lcom_google_android_gms_common_util_BiConsumer_ (nint jnienv, nint native__this, nint native_listener)
		{
			// The target instance is found from the Java this-reference without taking ownership
			// of it.
			global::Com.Google.Firebase.Remoteconfig.Internal.ConfigGetParameterHandler __this = global::Java.Lang.Object.GetObject<global::Com.Google.Firebase.Remoteconfig.Internal.ConfigGetParameterHandler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// The listener reference also belongs to the Java caller; it is wrapped as IBiConsumer
			// and passed on, possibly as null.
			global::Android.Gms.Common.Util.IBiConsumer? listener = global::Java.Lang.Object.GetObject<global::Android.Gms.Common.Util.IBiConsumer> (native_listener, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Calls the virtual AddListener, so a managed override receives the Java caller's
			// listener.
			__this.AddListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.remoteconfig.internal']/class[@name='ConfigGetParameterHandler']/method[@name='addListener' and count(parameter)=1 and parameter[1][@type='com.google.android.gms.common.util.BiConsumer&lt;java.lang.String, java.lang.Object&gt;']]"
		[global::Android.Runtime.Register ("addListener", "(Lcom/google/android/gms/common/util/BiConsumer;)V", "GetAddListener_Lcom_google_android_gms_common_util_BiConsumer_Handler")]
		public virtual unsafe void AddListener (global::Android.Gms.Common.Util.IBiConsumer? listener)
		{
			const string __id = "addListener.(Lcom/google/android/gms/common/util/BiConsumer;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// The interface is cast to Java.Lang.Object to reach its handle. A listener that
				// is not a Java.Lang.Object subclass makes the cast throw InvalidCastException,
				// while null becomes a null reference.
				__args [0] = new global::Java.Interop.JniArgumentValue ((listener == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The listener stays reachable until the Java call has used its handle.
				global::System.GC.KeepAlive (listener);
			}
		}

		/// <summary>
		/// Delegate for Java calls of getBoolean, built lazily and reused afterwards.
		/// </summary>
		static global::System.Delegate? cb_getBoolean_Ljava_lang_String_;
#pragma warning disable 0169
		static global::System.Delegate GetGetBoolean_Ljava_lang_String_Handler ()
		{
			if (cb_getBoolean_Ljava_lang_String_ is null)
				cb_getBoolean_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_GetBoolean_Ljava_lang_String_);
			return cb_getBoolean_Ljava_lang_String_;
		}

		static bool n_GetBoolean_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_key)
		{
			global::Com.Google.Firebase.Remoteconfig.Internal.ConfigGetParameterHandler __this = global::Java.Lang.Object.GetObject<global::Com.Google.Firebase.Remoteconfig.Internal.ConfigGetParameterHandler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// The key reference stays with the Java caller, so it is read with DoNotTransfer.
			string? key = global::Android.Runtime.JNIEnv.GetString (native_key, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The result is routed through the virtual GetBoolean, so a managed override decides
			// the value returned to Java.
			bool __ret = __this.GetBoolean (key);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.remoteconfig.internal']/class[@name='ConfigGetParameterHandler']/method[@name='getBoolean' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getBoolean", "(Ljava/lang/String;)Z", "GetGetBoolean_Ljava_lang_String_Handler")]
		public virtual unsafe bool GetBoolean (string? key)
		{
			const string __id = "getBoolean.(Ljava/lang/String;)Z";

			// The key becomes a Java string whose local reference is deleted in the finally after
			// the call. Repeated lookups therefore do not build up local references.
			var native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_key);
				// The key in __id selects getBoolean taking one java.lang.String and returning Z,
				// a JNI boolean.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		/// <summary>
		/// Delegate for Java calls of getByteArray, created once by its handler and reused.
		/// </summary>
		static global::System.Delegate? cb_getByteArray_Ljava_lang_String_;
#pragma warning disable 0169
		static global::System.Delegate GetGetByteArray_Ljava_lang_String_Handler ()
		{
			if (cb_getByteArray_Ljava_lang_String_ is null)
				cb_getByteArray_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetByteArray_Ljava_lang_String_);
			return cb_getByteArray_Ljava_lang_String_;
		}

		static nint n_GetByteArray_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_key)
		{
			global::Com.Google.Firebase.Remoteconfig.Internal.ConfigGetParameterHandler __this = global::Java.Lang.Object.GetObject<global::Com.Google.Firebase.Remoteconfig.Internal.ConfigGetParameterHandler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? key = global::Android.Runtime.JNIEnv.GetString (native_key, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The managed byte array returned by GetByteArray is turned into a new Java byte[]
			// reference for the Java caller.
			return global::Android.Runtime.JNIEnv.NewArray (__this.GetByteArray (key));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.remoteconfig.internal']/class[@name='ConfigGetParameterHandler']/method[@name='getByteArray' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getByteArray", "(Ljava/lang/String;)[B", "GetGetByteArray_Ljava_lang_String_Handler")]
		public virtual unsafe byte[] GetByteArray (string? key)
		{
			const string __id = "getByteArray.(Ljava/lang/String;)[B";

			var native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_key);
				// The [B return is read as an object reference, because JNI has no primitive-array
				// return call.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetArray with typeof(byte) turns the Java byte[] into a managed byte array and
				// takes ownership of the returned local reference.
				return (byte[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		/// <summary>
		/// Delegate for Java calls of getDouble, built lazily and cached in this field.
		/// </summary>
		static global::System.Delegate? cb_getDouble_Ljava_lang_String_;
#pragma warning disable 0169
		static global::System.Delegate GetGetDouble_Ljava_lang_String_Handler ()
		{
			if (cb_getDouble_Ljava_lang_String_ is null)
				cb_getDouble_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_D) n_GetDouble_Ljava_lang_String_);
			return cb_getDouble_Ljava_lang_String_;
		}

		static double n_GetDouble_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_key)
		{
			global::Com.Google.Firebase.Remoteconfig.Internal.ConfigGetParameterHandler __this = global::Java.Lang.Object.GetObject<global::Com.Google.Firebase.Remoteconfig.Internal.ConfigGetParameterHandler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? key = global::Android.Runtime.JNIEnv.GetString (native_key, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual GetDouble, so an override's result reaches Java.
			double __ret = __this.GetDouble (key);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.remoteconfig.internal']/class[@name='ConfigGetParameterHandler']/method[@name='getDouble' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getDouble", "(Ljava/lang/String;)D", "GetGetDouble_Ljava_lang_String_Handler")]
		public virtual unsafe double GetDouble (string? key)
		{
			const string __id = "getDouble.(Ljava/lang/String;)D";

			var native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_key);
				// The D in the signature selects the double-returning invoke helper; the result is
				// returned unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		/// <summary>
		/// Delegate for Java calls of getKeysByPrefix, created on first request and reused.
		/// </summary>
		static global::System.Delegate? cb_getKeysByPrefix_Ljava_lang_String_;
#pragma warning disable 0169
		static global::System.Delegate GetGetKeysByPrefix_Ljava_lang_String_Handler ()
		{
			if (cb_getKeysByPrefix_Ljava_lang_String_ is null)
				cb_getKeysByPrefix_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetKeysByPrefix_Ljava_lang_String_);
			return cb_getKeysByPrefix_Ljava_lang_String_;
		}

		static nint n_GetKeysByPrefix_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_prefix)
		{
			global::Com.Google.Firebase.Remoteconfig.Internal.ConfigGetParameterHandler __this = global::Java.Lang.Object.GetObject<global::Com.Google.Firebase.Remoteconfig.Internal.ConfigGetParameterHandler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? prefix = global::Android.Runtime.JNIEnv.GetString (native_prefix, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The managed collection is turned into a local Java Set reference for the Java
			// caller.
			return global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (__this.GetKeysByPrefix (prefix));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.remoteconfig.internal']/class[@name='ConfigGetParameterHandler']/method[@name='getKeysByPrefix' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getKeysByPrefix", "(Ljava/lang/String;)Ljava/util/Set;", "GetGetKeysByPrefix_Ljava_lang_String_Handler")]
		public virtual unsafe global::System.Collections.Generic.ICollection<string>? GetKeysByPrefix (string? prefix)
		{
			const string __id = "getKeysByPrefix.(Ljava/lang/String;)Ljava/util/Set;";

			var native_prefix = global::Android.Runtime.JNIEnv.NewString (prefix);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_prefix);
				// The Java method returns java.util.Set, so it is invoked as an object method and
				// its handle is converted below.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// JavaSet wraps the returned Set handle, takes ownership of the local reference,
				// and is exposed as ICollection<string>.
				return global::Android.Runtime.JavaSet<string>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_prefix);
			}
		}

		/// <summary>
		/// Delegate for Java calls of getLong, built once and reused.
		/// </summary>
		static global::System.Delegate? cb_getLong_Ljava_lang_String_;
#pragma warning disable 0169
		static global::System.Delegate GetGetLong_Ljava_lang_String_Handler ()
		{
			if (cb_getLong_Ljava_lang_String_ is null)
				cb_getLong_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_J) n_GetLong_Ljava_lang_String_);
			return cb_getLong_Ljava_lang_String_;
		}

		static long n_GetLong_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_key)
		{
			global::Com.Google.Firebase.Remoteconfig.Internal.ConfigGetParameterHandler __this = global::Java.Lang.Object.GetObject<global::Com.Google.Firebase.Remoteconfig.Internal.ConfigGetParameterHandler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? key = global::Android.Runtime.JNIEnv.GetString (native_key, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			long __ret = __this.GetLong (key);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.remoteconfig.internal']/class[@name='ConfigGetParameterHandler']/method[@name='getLong' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getLong", "(Ljava/lang/String;)J", "GetGetLong_Ljava_lang_String_Handler")]
		public virtual unsafe long GetLong (string? key)
		{
			const string __id = "getLong.(Ljava/lang/String;)J";

			var native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_key);
				// J in the signature is a 64-bit long, so the Int64 invoke helper is used and its
				// value is returned directly.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		/// <summary>
		/// Delegate for Java calls of getString, created on first request and kept in this field.
		/// </summary>
		static global::System.Delegate? cb_getString_Ljava_lang_String_;
#pragma warning disable 0169
		static global::System.Delegate GetGetString_Ljava_lang_String_Handler ()
		{
			if (cb_getString_Ljava_lang_String_ is null)
				cb_getString_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetString_Ljava_lang_String_);
			return cb_getString_Ljava_lang_String_;
		}

		static nint n_GetString_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_key)
		{
			global::Com.Google.Firebase.Remoteconfig.Internal.ConfigGetParameterHandler __this = global::Java.Lang.Object.GetObject<global::Com.Google.Firebase.Remoteconfig.Internal.ConfigGetParameterHandler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? key = global::Android.Runtime.JNIEnv.GetString (native_key, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a new Java string reference and returned to Java.
			return global::Android.Runtime.JNIEnv.NewString (__this.GetString (key));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.remoteconfig.internal']/class[@name='ConfigGetParameterHandler']/method[@name='getString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getString", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetString_Ljava_lang_String_Handler")]
		public virtual unsafe string? GetString (string? key)
		{
			const string __id = "getString.(Ljava/lang/String;)Ljava/lang/String;";

			var native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_key);
				// A Java String is an object reference, so the object invoke helper is used before
				// converting the result.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Reads the returned Java string into a managed string and releases the local
				// reference through TransferLocalRef.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		/// <summary>
		/// Delegate for Java calls of getValue, built lazily and reused.
		/// </summary>
		static global::System.Delegate? cb_getValue_Ljava_lang_String_;
#pragma warning disable 0169
		static global::System.Delegate GetGetValue_Ljava_lang_String_Handler ()
		{
			if (cb_getValue_Ljava_lang_String_ is null)
				cb_getValue_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetValue_Ljava_lang_String_);
			return cb_getValue_Ljava_lang_String_;
		}

		static nint n_GetValue_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_key)
		{
			global::Com.Google.Firebase.Remoteconfig.Internal.ConfigGetParameterHandler __this = global::Java.Lang.Object.GetObject<global::Com.Google.Firebase.Remoteconfig.Internal.ConfigGetParameterHandler> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? key = global::Android.Runtime.JNIEnv.GetString (native_key, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The managed value's Java object becomes a new local reference for the Java caller.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetValue (key));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.remoteconfig.internal']/class[@name='ConfigGetParameterHandler']/method[@name='getValue' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getValue", "(Ljava/lang/String;)Lcom/google/firebase/remoteconfig/FirebaseRemoteConfigValue;", "GetGetValue_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Google.Firebase.Remoteconfig.Internal.IFirebaseRemoteConfigValue? GetValue (string? key)
		{
			const string __id = "getValue.(Ljava/lang/String;)Lcom/google/firebase/remoteconfig/FirebaseRemoteConfigValue;";

			var native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_key);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Java object as IFirebaseRemoteConfigValue and takes over the
				// local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Firebase.Remoteconfig.Internal.IFirebaseRemoteConfigValue>(__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}
		/// <summary>
		/// Binds the Java class path to this managed type; every __id key above is looked up
		/// through this table.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/firebase/remoteconfig/internal/ConfigGetParameterHandler", typeof (ConfigGetParameterHandler));
	}
}

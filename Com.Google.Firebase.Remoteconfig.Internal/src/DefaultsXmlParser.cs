/*
 * Binds a Java class whose static GetDefaultsFromXml reads an Android resource, chosen by id
 * through a context, and returns its contents as a string-to-string dictionary. The public
 * constructor creates a Java instance, but the static method does not need one.
 */
using Android.Runtime;
using System;
using System.Collections.Generic;
using Java.Interop;

namespace Com.Google.Firebase.Remoteconfig.Internal {
	[Register ("com/google/firebase/remoteconfig/internal/DefaultsXmlParser", DoNotGenerateAcw=true)]
	public class DefaultsXmlParser : global::Java.Lang.Object {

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

		protected DefaultsXmlParser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The handle is already set when the Java side created the object first and this managed
		/// peer is being attached to it. In that case a second Java instance must not be created.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe DefaultsXmlParser () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// GetType() is used so that a managed subclass gets a Java instance of its own
			// registered type. SetHandle then stores the reference, and FinishCreateInstance runs
			// the Java no-argument constructor on it.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[Register ("getDefaultsFromXml", "(Landroid/content/Context;I)Ljava/util/Map;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> GetDefaultsFromXml (global::Android.Content.Context context, int resourceId)
		{
			const string __id = "getDefaultsFromXml.(Landroid/content/Context;I)Ljava/util/Map;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// The resource id is passed as a plain Java int.
				__args [1] = new JniArgumentValue (resourceId);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned Java Map is exposed as a JavaDictionary that takes ownership of the
				// local reference, and keys and values are read as strings.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (context);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/firebase/remoteconfig/internal/DefaultsXmlParser", typeof (DefaultsXmlParser));
	}
}

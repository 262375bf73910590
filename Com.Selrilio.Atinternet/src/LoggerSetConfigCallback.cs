/*
 * Binds the Java class LoggerSetConfigCallback so managed code can create it with a tag string and
 * override SetConfigEnd. When Java calls setConfigEnd, the runtime gets the native entry point
 * through GetSetConfigEndHandler. n_SetConfigEnd then finds the managed peer and calls the virtual
 * SetConfigEnd, so a managed override runs. The base implementation calls back into the Java
 * method.
 */
using System;
using Java.Interop;
using Android.Runtime;

namespace Com.Selrilio.Atinternet {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.selrilio.atinternet']/class[@name='LoggerSetConfigCallback']"
	[global::Android.Runtime.RegisterAttribute ("com/selrilio/atinternet/LoggerSetConfigCallback", DoNotGenerateAcw=true)]
	public class LoggerSetConfigCallback : global::Java.Lang.Object {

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

		protected LoggerSetConfigCallback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/selrilio/atinternet/LoggerSetConfigCallback", typeof (LoggerSetConfigCallback));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.selrilio.atinternet']/class[@name='LoggerSetConfigCallback']/constructor[@name='LoggerSetConfigCallback' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe LoggerSetConfigCallback (string tag) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java construction when a Java object is already attached to this peer.
			if (Handle != IntPtr.Zero)
				return;

			// The tag becomes a local Java string owned here, and the finally block deletes it
			// whether or not construction succeeds. The same argument buffer goes to both Start
			// and Finish so that the Java constructor receives the tag.
			IntPtr native_tag = JNIEnv.NewString (tag);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_tag);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_tag);
			}
		}

		static Delegate cb_setConfigEnd;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is built on the first request and kept in cb_setConfigEnd, so later
		/// requests reuse the same delegate.
		/// </summary>
		static Delegate GetSetConfigEndHandler ()
		{
			if (cb_setConfigEnd == null)
				cb_setConfigEnd = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SetConfigEnd);
			return cb_setConfigEnd;
		}

		static void n_SetConfigEnd (IntPtr jnienv, IntPtr native__this)
		{
			// Uses DoNotTransfer because native__this is borrowed from the calling JNI frame and
			// must not be released here.
			global::Com.Selrilio.Atinternet.LoggerSetConfigCallback __this = global::Java.Lang.Object.GetObject<global::Com.Selrilio.Atinternet.LoggerSetConfigCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetConfigEnd ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.selrilio.atinternet']/class[@name='LoggerSetConfigCallback']/method[@name='setConfigEnd' and count(parameter)=0]"
		[global::Android.Runtime.Register ("setConfigEnd", "()V", "GetSetConfigEndHandler")]
		public virtual unsafe void SetConfigEnd ()
		{
			// Invokes the Java setConfigEnd. For a managed subclass this reaches the Java
			// implementation directly, so calling base.SetConfigEnd from an override does not
			// recurse back into the override.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setConfigEnd.()V", this, null);
		}

	}
}

/*
 * Exposes the Java enum com.selrilio.atinternet.ActionType to managed code. Each constant
 * property, ValueOf and Values asks the JVM for the live Java objects on every access, going
 * through the shared static _members table. Each then wraps the returned local reference in a
 * managed ActionType peer. The class keeps no managed state beyond that table, so the set of
 * constants and their order are whatever the Java class defines.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Selrilio.Atinternet
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.selrilio.atinternet']/class[@name='ActionType']"
	[global::Android.Runtime.RegisterAttribute ("com/selrilio/atinternet/ActionType", DoNotGenerateAcw=true)]
	public sealed class ActionType : global::Java.Lang.Enum {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.selrilio.atinternet']/class[@name='ActionType']/field[@name='Click']"
		[Register ("Click")]
		public static global::Com.Selrilio.Atinternet.ActionType Click {
			// Reads the static field through JNI on every call. The string key joins the field
			// name with its JNI type signature. TransferLocalRef hands the fresh local reference
			// to GetObject, which takes ownership of it while building the peer.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Selrilio.Atinternet.ActionType> (_members.StaticFields.GetObjectValue ("Click.Lcom/selrilio/atinternet/ActionType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.selrilio.atinternet']/class[@name='ActionType']/field[@name='Download']"
		[Register ("Download")]
		public static global::Com.Selrilio.Atinternet.ActionType Download {
			// Uses the same lookup as Click, keyed on the Download field. The key must match the
			// Java field name and signature exactly, or the field lookup fails.
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Selrilio.Atinternet.ActionType> (_members.StaticFields.GetObjectValue ("Download.Lcom/selrilio/atinternet/ActionType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.selrilio.atinternet']/class[@name='ActionType']/field[@name='Exit']"
		[Register ("Exit")]
		public static global::Com.Selrilio.Atinternet.ActionType Exit {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Selrilio.Atinternet.ActionType> (_members.StaticFields.GetObjectValue ("Exit.Lcom/selrilio/atinternet/ActionType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.selrilio.atinternet']/class[@name='ActionType']/field[@name='Navigation']"
		[Register ("Navigation")]
		public static global::Com.Selrilio.Atinternet.ActionType Navigation {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Selrilio.Atinternet.ActionType> (_members.StaticFields.GetObjectValue ("Navigation.Lcom/selrilio/atinternet/ActionType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.selrilio.atinternet']/class[@name='ActionType']/field[@name='Search']"
		[Register ("Search")]
		public static global::Com.Selrilio.Atinternet.ActionType Search {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Selrilio.Atinternet.ActionType> (_members.StaticFields.GetObjectValue ("Search.Lcom/selrilio/atinternet/ActionType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// This is the raw JNI handle of the Java ActionType class, read from the shared _members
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

		/// <summary>
		/// ThresholdClass and ThresholdType report this binding's own Java class and managed type.
		/// The base Java.Lang.Object uses them to tell calls made on exactly this type apart from
		/// calls made on a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java enum object without creating one. GetObject reaches this
		/// constructor when it turns a returned handle into a peer, and transfer states who owns
		/// that handle.
		/// </summary>
		internal ActionType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// The static initializer runs before any static member is first used, so every getter and
		/// method above can rely on _members being set.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/selrilio/atinternet/ActionType", typeof (ActionType));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.selrilio.atinternet']/class[@name='ActionType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/selrilio/atinternet/ActionType;", "")]
		public static unsafe global::Com.Selrilio.Atinternet.ActionType ValueOf (string name)
		{
			// The Java string is a local reference created here, so the finally block deletes it
			// even when the call throws. Java's enum valueOf is case-sensitive and throws for a
			// name with no matching constant, so "click" fails where "Click" succeeds.
			IntPtr jnistr_name = Android.Runtime.JNIEnv.NewString (name);
			try {
				// A one-slot argument buffer on the stack, matching the single String parameter in
				// the method signature.
				JniArgumentValue* __jnienv_name = stackalloc JniArgumentValue [1];
				__jnienv_name [0] = new JniArgumentValue (jnistr_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/selrilio/atinternet/ActionType;", __jnienv_name);
				return global::Java.Lang.Object.GetObject<global::Com.Selrilio.Atinternet.ActionType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				Android.Runtime.JNIEnv.DeleteLocalRef (jnistr_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.selrilio.atinternet']/class[@name='ActionType']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/selrilio/atinternet/ActionType;", "")]
		public static unsafe global::Com.Selrilio.Atinternet.ActionType[] Values ()
		{
			// Calls the Java values() method and converts the returned Java array into a managed
			// ActionType array. GetArray takes ownership of the local array reference.
			return (global::Com.Selrilio.Atinternet.ActionType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/selrilio/atinternet/ActionType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Selrilio.Atinternet.ActionType));
		}

	}
}

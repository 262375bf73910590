/*
 * Exposes a Java tagging class to managed code, and lets Java call back into managed overrides.
 * Each public method follows the same pattern. It turns strings and dictionaries into JNI local
 * references, places every argument in a stack-allocated JniArgumentValue array, calls the Java
 * method by its name-and-signature key through the shared _members table, and deletes the
 * references it created in a finally block. Calls from Java take the reverse path. Each Register
 * attribute names a static Get...Handler method, which builds and caches a delegate over an n_
 * method. That n_ method recovers the managed instance, converts the raw JNI arguments back to
 * managed types and calls the virtual method. The _JniMarshal delegate types in the other files
 * give those n_ methods their native signatures.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Selrilio.Atinternet {
	/// <summary>
	/// Binds the Java class com/selrilio/atinternet/TaggingService. DoNotGenerateAcw means no Java
	/// callable wrapper is emitted, so the Java class must already exist in the bound library.
	/// </summary>
	[global::Android.Runtime.Register ("com/selrilio/atinternet/TaggingService", DoNotGenerateAcw=true)]
	public class TaggingService : global::Java.Lang.Object {
		/// <summary>
		/// One peer-member table serves every member below. It resolves the Java class and looks up
		/// methods and fields by keys of the form name.signature, such as "SetVisitor.(I)V". Each
		/// key must match the Java declaration exactly, or the lookup throws when that member is
		/// first used.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/selrilio/atinternet/TaggingService", typeof (global::Com.Selrilio.Atinternet.TaggingService));

		/// <summary>
		/// Raw JNI handle of the Java class, borrowed from _members; it is the same value that
		/// ThresholdClass returns, and the table keeps ownership of it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base Java.Lang.Object this type's table, so that inherited lookups resolve
		/// against com/selrilio/atinternet/TaggingService and not against java/lang/Object.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where this binding sits in the type hierarchy. The
		/// runtime compares an instance's actual type with them to tell a plain wrapper from a
		/// managed subclass whose overrides must be reachable from Java.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Activation constructor: the runtime uses it to wrap a Java object that already exists,
		/// and transfer states whether the wrapper takes over javaReference or only borrows it.
		/// </summary>
		protected TaggingService (global::System.IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Creates a new Java instance from managed code. StartCreateInstance builds the Java
		/// object for the actual runtime type, SetHandle binds this wrapper to it and takes over
		/// the local reference, and FinishCreateInstance completes construction with the same
		/// arguments. Binding the wrapper before finishing lets a managed subclass be found if the
		/// Java constructor calls back into it.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe TaggingService (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already non-zero when the runtime builds this managed peer for a Java
			// object created on the Java side; the early return stops a second Java object from
			// being made.
			if (Handle != IntPtr.Zero)
				return;

			var __args = stackalloc JniArgumentValue [1];
			// A null context reaches Java as a null reference. Otherwise the context's existing
			// handle is only borrowed, so nothing here needs deleting afterwards.
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
		}

		/// <summary>
		/// Forwards visitorId as a JNI int to the Java overload with signature (I)V. The third
		/// Register argument names the handler that Java uses when a managed subclass overrides
		/// this method.
		/// </summary>
		[Register ("SetVisitor", "(I)V", "GetSetVisitor_IHandler")]
		public virtual unsafe void SetVisitor (int visitorId)
		{
			// stackalloc places the argument slots on the stack for this call only, which is
			// enough because JNI reads them before InvokeVirtualVoidMethod returns.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (visitorId);
			// For a managed subclass, the table calls the Java method non-virtually. An override
			// that calls base.SetVisitor therefore reaches the Java code instead of looping back
			// through n_SetVisitor_I.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("SetVisitor.(I)V", this, __args);
		}

		/// <summary>
		/// Holds the callback delegate that GetSetVisitor_IHandler builds. Because the field is
		/// static, it keeps the delegate alive for as long as Java may call through it; each cb_
		/// field below does the same for its own method.
		/// </summary>
		static Delegate cb_SetVisitor_I;

		[Register ("SetVisitor", "(II)V", "GetSetVisitor_IIHandler")]
		public virtual unsafe void SetVisitor (int visitorId, int visitorCategory)
		{
			// Slot order must follow the signature (II)V, with visitorId first and visitorCategory
			// second. Both are ints, so swapping the slots would swap the Java arguments without
			// any error.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (visitorId);
			__args [1] = new JniArgumentValue (visitorCategory);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("SetVisitor.(II)V", this, __args);
		}

		static Delegate cb_SetVisitor_II;

		[Register ("SetVisitor", "(Ljava/lang/String;)V", "GetSetVisitor_Ljava_lang_String_Handler")]
		public virtual unsafe void SetVisitor (string visitorId)
		{
			// NewString makes a Java string local reference that this method owns. The finally
			// block deletes it even when the Java call throws, so repeated calls do not fill the
			// JNI local reference table.
			IntPtr native_visitorId = JNIEnv.NewString (visitorId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_visitorId);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("SetVisitor.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_visitorId);
			}
		}

		static Delegate cb_SetVisitor_Ljava_lang_String_;

		[Register ("SetVisitor", "(Ljava/lang/String;I)V", "GetSetVisitor_Ljava_lang_String_IHandler")]
		public virtual unsafe void SetVisitor (string visitorId, int visitorCategory)
		{
			// Same string handling as the one-argument overload; visitorCategory follows in slot 1
			// as a plain int, matching (Ljava/lang/String;I)V.
			IntPtr native_visitorId = JNIEnv.NewString (visitorId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_visitorId);
				__args [1] = new JniArgumentValue (visitorCategory);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("SetVisitor.(Ljava/lang/String;I)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_visitorId);
			}
		}

		static Delegate cb_SetVisitor_Ljava_lang_String_I;

		[Register ("UnSetVisitor", "()V", "GetUnSetVisitorHandler")]
		public virtual unsafe void UnSetVisitor ()
		{
			// The Java method takes no arguments, so null is passed instead of an argument array.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("UnSetVisitor.()V", this, null);
		}

		static Delegate cb_UnSetVisitor;

		/// <summary>
		/// The attribute records that the Java method is generic over K and V. The managed
		/// parameter is a non-generic IDictionary, so the compiler accepts any key and value types
		/// here.
		/// </summary>
		[Register ("asString", "(Ljava/util/Map;)Ljava/lang/String;", "GetAsString_Ljava_util_Map_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"K","V"})]
		public virtual unsafe string AsString (global::System.Collections.IDictionary map)
		{
			// ToLocalJniHandle returns a java.util.Map local reference that this method owns; the
			// finally block deletes it.
			IntPtr native_map = JavaDictionary.ToLocalJniHandle (map);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_map);
				var __r = _members.InstanceMethods.InvokeVirtualObjectMethod ("asString.(Ljava/util/Map;)Ljava/lang/String;", this, __args);
				// TransferLocalRef lets GetString read the returned string and free its reference,
				// which leaves only native_map for the finally block.
				return JNIEnv.GetString (__r.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_map);
			}
		}

		static Delegate cb_asString_Ljava_util_Map_;

		[Register ("configure", "(Ljava/util/Map;IZ)V", "GetConfigure_Ljava_util_Map_IZHandler")]
		public virtual unsafe void Configure (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> config, int level2, bool logEnabled)
		{
			// config becomes a java.util.Map local reference with string keys and Java object
			// values; level2 and logEnabled go in slots 1 and 2 as a JNI int and a JNI boolean.
			IntPtr native_config = JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (config);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_config);
				__args [1] = new JniArgumentValue (level2);
				__args [2] = new JniArgumentValue (logEnabled);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("configure.(Ljava/util/Map;IZ)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_config);
			}
		}

		static Delegate cb_configure_Ljava_util_Map_IZ;

		[Register ("setIdClient", "(Ljava/lang/String;)V", "GetSetIdClient_Ljava_lang_String_Handler")]
		public virtual unsafe void SetIdClient (string idClient)
		{
			// Same single-string pattern as SetVisitor(string): one owned local reference, deleted
			// in finally.
			IntPtr native_idClient = JNIEnv.NewString (idClient);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_idClient);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setIdClient.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_idClient);
			}
		}

		static Delegate cb_setIdClient_Ljava_lang_String_;

		[Register ("tagAction", "(Ljava/lang/String;Lcom/selrilio/atinternet/ActionType;Ljava/lang/Integer;)V", "GetTagAction_Ljava_lang_String_Lcom_selrilio_atinternet_ActionType_Ljava_lang_Integer_Handler")]
		public virtual unsafe void TagAction (string name, global::Com.Selrilio.Atinternet.ActionType actionType, global::Java.Lang.Integer level2)
		{
			// Only name needs a new reference. actionType and level2 are existing Java objects
			// whose handles are borrowed, so the finally block deletes native_name alone.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_name);
				__args [1] = new JniArgumentValue ((actionType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) actionType).Handle);
				// Here level2 is a boxed java.lang.Integer, unlike the int level2 of Configure, so
				// a null value reaches Java as a null reference.
				__args [2] = new JniArgumentValue ((level2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) level2).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("tagAction.(Ljava/lang/String;Lcom/selrilio/atinternet/ActionType;Ljava/lang/Integer;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static Delegate cb_tagAction_Ljava_lang_String_Lcom_selrilio_atinternet_ActionType_Ljava_lang_Integer_;

		[Register ("tagPage", "(Ljava/lang/String;IILjava/util/Map;Ljava/util/Map;Ljava/lang/Integer;)V", "GetTagPage_Ljava_lang_String_IILjava_util_Map_Ljava_util_Map_Ljava_lang_Integer_Handler")]
		public virtual unsafe void TagPage (string pageName, int visitorId, int visitorCategory, global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string> pageIndicators, global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string> appIndicators, global::Java.Lang.Integer level2)
		{
			// All three local references are made before the try, and the finally block deletes
			// each of them after the call.
			IntPtr native_pageName = JNIEnv.NewString (pageName);
			IntPtr native_pageIndicators = JavaDictionary<global::Java.Lang.Integer, string>.ToLocalJniHandle (pageIndicators);
			IntPtr native_appIndicators = JavaDictionary<global::Java.Lang.Integer, string>.ToLocalJniHandle (appIndicators);
			try {
				// Six slots in signature order (String, int, int, Map, Map, Integer): pageName at
				// 0, the two visitor ints at 1 and 2, the maps at 3 and 4, and level2 at 5.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (native_pageName);
				__args [1] = new JniArgumentValue (visitorId);
				__args [2] = new JniArgumentValue (visitorCategory);
				__args [3] = new JniArgumentValue (native_pageIndicators);
				__args [4] = new JniArgumentValue (native_appIndicators);
				__args [5] = new JniArgumentValue ((level2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) level2).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("tagPage.(Ljava/lang/String;IILjava/util/Map;Ljava/util/Map;Ljava/lang/Integer;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_pageName);
				JNIEnv.DeleteLocalRef (native_pageIndicators);
				JNIEnv.DeleteLocalRef (native_appIndicators);
			}
		}

		static Delegate cb_tagPage_Ljava_lang_String_IILjava_util_Map_Ljava_util_Map_Ljava_lang_Integer_;

		/// <summary>
		/// Same as the six-argument TagPage without the visitor ints: the maps move to slots 1 and
		/// 2 and level2 to slot 3, matching this shorter signature.
		/// </summary>
		[Register ("tagPage", "(Ljava/lang/String;Ljava/util/Map;Ljava/util/Map;Ljava/lang/Integer;)V", "GetTagPage_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_Integer_Handler")]
		public virtual unsafe void TagPage (string pageName, global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string> pageIndicators, global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string> appIndicators, global::Java.Lang.Integer level2)
		{
			IntPtr native_pageName = JNIEnv.NewString (pageName);
			IntPtr native_pageIndicators = JavaDictionary<global::Java.Lang.Integer, string>.ToLocalJniHandle (pageIndicators);
			IntPtr native_appIndicators = JavaDictionary<global::Java.Lang.Integer, string>.ToLocalJniHandle (appIndicators);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_pageName);
				__args [1] = new JniArgumentValue (native_pageIndicators);
				__args [2] = new JniArgumentValue (native_appIndicators);
				__args [3] = new JniArgumentValue ((level2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) level2).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("tagPage.(Ljava/lang/String;Ljava/util/Map;Ljava/util/Map;Ljava/lang/Integer;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_pageName);
				JNIEnv.DeleteLocalRef (native_pageIndicators);
				JNIEnv.DeleteLocalRef (native_appIndicators);
			}
		}

		static Delegate cb_tagPage_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_Integer_;
		/// <summary>
		/// Named by the Register attribute of SetVisitor(int); the runtime calls it when it binds
		/// Java's native method for a managed subclass. The null check builds the delegate only on
		/// first use. CreateDelegate wraps n_SetVisitor_I so that managed exceptions are handled at
		/// the JNI boundary. Every Get...Handler below follows this pattern.
		/// </summary>
		static Delegate GetSetVisitor_IHandler ()
		{
			if (cb_SetVisitor_I == null)
				cb_SetVisitor_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetVisitor_I);
			return cb_SetVisitor_I;
		}

		/// <summary>
		/// Runs when Java calls the overridden method. GetObject finds or creates the managed
		/// wrapper for native__this with DoNotTransfer, since the incoming reference belongs to the
		/// JNI call. The virtual call then reaches the managed override.
		/// </summary>
		static void n_SetVisitor_I (IntPtr jnienv, IntPtr native__this, int visitorId)
		{
			global::Com.Selrilio.Atinternet.TaggingService __this = global::Java.Lang.Object.GetObject<global::Com.Selrilio.Atinternet.TaggingService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetVisitor (visitorId);
		}

		static Delegate GetSetVisitor_IIHandler ()
		{
			if (cb_SetVisitor_II == null)
				cb_SetVisitor_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_SetVisitor_II);
			return cb_SetVisitor_II;
		}

		static void n_SetVisitor_II (IntPtr jnienv, IntPtr native__this, int visitorId, int visitorCategory)
		{
			global::Com.Selrilio.Atinternet.TaggingService __this = global::Java.Lang.Object.GetObject<global::Com.Selrilio.Atinternet.TaggingService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetVisitor (visitorId, visitorCategory);
		}

		static Delegate GetSetVisitor_Ljava_lang_String_Handler ()
		{
			if (cb_SetVisitor_Ljava_lang_String_ == null)
				cb_SetVisitor_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetVisitor_Ljava_lang_String_);
			return cb_SetVisitor_Ljava_lang_String_;
		}

		static void n_SetVisitor_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_visitorId)
		{
			global::Com.Selrilio.Atinternet.TaggingService __this = global::Java.Lang.Object.GetObject<global::Com.Selrilio.Atinternet.TaggingService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string reference also belongs to the JNI caller, so it is read with
			// DoNotTransfer and not deleted.
			string visitorId = JNIEnv.GetString (native_visitorId, JniHandleOwnership.DoNotTransfer);
			__this.SetVisitor (visitorId);
		}

		static Delegate GetSetVisitor_Ljava_lang_String_IHandler ()
		{
			if (cb_SetVisitor_Ljava_lang_String_I == null)
				cb_SetVisitor_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_SetVisitor_Ljava_lang_String_I);
			return cb_SetVisitor_Ljava_lang_String_I;
		}

		static void n_SetVisitor_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_visitorId, int visitorCategory)
		{
			global::Com.Selrilio.Atinternet.TaggingService __this = global::Java.Lang.Object.GetObject<global::Com.Selrilio.Atinternet.TaggingService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string visitorId = JNIEnv.GetString (native_visitorId, JniHandleOwnership.DoNotTransfer);
			__this.SetVisitor (visitorId, visitorCategory);
		}

		static Delegate GetUnSetVisitorHandler ()
		{
			if (cb_UnSetVisitor == null)
				cb_UnSetVisitor = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_UnSetVisitor);
			return cb_UnSetVisitor;
		}

		static void n_UnSetVisitor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Selrilio.Atinternet.TaggingService __this = global::Java.Lang.Object.GetObject<global::Com.Selrilio.Atinternet.TaggingService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// There are no arguments to convert; only the wrapper is looked up before the virtual
			// call.
			__this.UnSetVisitor ();
		}

		static Delegate GetAsString_Ljava_util_Map_Handler ()
		{
			if (cb_asString_Ljava_util_Map_ == null)
				cb_asString_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AsString_Ljava_util_Map_);
			return cb_asString_Ljava_util_Map_;
		}

		static IntPtr n_AsString_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_map)
		{
			global::Com.Selrilio.Atinternet.TaggingService __this = global::Java.Lang.Object.GetObject<global::Com.Selrilio.Atinternet.TaggingService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java map is wrapped without taking ownership and passed on as a non-generic
			// IDictionary, matching AsString's parameter.
			global::System.Collections.IDictionary map = (global::System.Collections.IDictionary) global::Android.Runtime.JavaDictionary.FromJniHandle (native_map, JniHandleOwnership.DoNotTransfer);
			// The result string is returned as a new local reference and is not deleted here,
			// because JNI hands it to the Java caller as the method's return value.
			IntPtr __ret = JNIEnv.NewString (__this.AsString (map));
			return __ret;
		}

		static Delegate GetConfigure_Ljava_util_Map_IZHandler ()
		{
			if (cb_configure_Ljava_util_Map_IZ == null)
				cb_configure_Ljava_util_Map_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIZ_V) n_Configure_Ljava_util_Map_IZ);
			return cb_configure_Ljava_util_Map_IZ;
		}

		static void n_Configure_Ljava_util_Map_IZ (IntPtr jnienv, IntPtr native__this, IntPtr native_config, int level2, bool logEnabled)
		{
			global::Com.Selrilio.Atinternet.TaggingService __this = global::Java.Lang.Object.GetObject<global::Com.Selrilio.Atinternet.TaggingService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// config is rebuilt as a string-keyed dictionary over the Java map; level2 and
			// logEnabled arrive as primitives and need no conversion.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> config = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_config, JniHandleOwnership.DoNotTransfer);
			__this.Configure (config, level2, logEnabled);
		}

		static Delegate GetSetIdClient_Ljava_lang_String_Handler ()
		{
			if (cb_setIdClient_Ljava_lang_String_ == null)
				cb_setIdClient_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetIdClient_Ljava_lang_String_);
			return cb_setIdClient_Ljava_lang_String_;
		}

		static void n_SetIdClient_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_idClient)
		{
			global::Com.Selrilio.Atinternet.TaggingService __this = global::Java.Lang.Object.GetObject<global::Com.Selrilio.Atinternet.TaggingService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the borrowed string reference to a managed string before calling the
			// managed SetIdClient.
			string idClient = JNIEnv.GetString (native_idClient, JniHandleOwnership.DoNotTransfer);
			__this.SetIdClient (idClient);
		}

		static Delegate GetTagAction_Ljava_lang_String_Lcom_selrilio_atinternet_ActionType_Ljava_lang_Integer_Handler ()
		{
			if (cb_tagAction_Ljava_lang_String_Lcom_selrilio_atinternet_ActionType_Ljava_lang_Integer_ == null)
				cb_tagAction_Ljava_lang_String_Lcom_selrilio_atinternet_ActionType_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_TagAction_Ljava_lang_String_Lcom_selrilio_atinternet_ActionType_Ljava_lang_Integer_);
			return cb_tagAction_Ljava_lang_String_Lcom_selrilio_atinternet_ActionType_Ljava_lang_Integer_;
		}

		static void n_TagAction_Ljava_lang_String_Lcom_selrilio_atinternet_ActionType_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_actionType, IntPtr native_level2)
		{
			global::Com.Selrilio.Atinternet.TaggingService __this = global::Java.Lang.Object.GetObject<global::Com.Selrilio.Atinternet.TaggingService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			// actionType and level2 are wrapped with DoNotTransfer, so the Java caller keeps
			// ownership of both references.
			global::Com.Selrilio.Atinternet.ActionType actionType = global::Java.Lang.Object.GetObject<global::Com.Selrilio.Atinternet.ActionType> (native_actionType, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Integer level2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_level2, JniHandleOwnership.DoNotTransfer);
			__this.TagAction (name, actionType, level2);
		}

		static Delegate GetTagPage_Ljava_lang_String_IILjava_util_Map_Ljava_util_Map_Ljava_lang_Integer_Handler ()
		{
			if (cb_tagPage_Ljava_lang_String_IILjava_util_Map_Ljava_util_Map_Ljava_lang_Integer_ == null)
				cb_tagPage_Ljava_lang_String_IILjava_util_Map_Ljava_util_Map_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIILLL_V) n_TagPage_Ljava_lang_String_IILjava_util_Map_Ljava_util_Map_Ljava_lang_Integer_);
			return cb_tagPage_Ljava_lang_String_IILjava_util_Map_Ljava_util_Map_Ljava_lang_Integer_;
		}

		static void n_TagPage_Ljava_lang_String_IILjava_util_Map_Ljava_util_Map_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pageName, int visitorId, int visitorCategory, IntPtr native_pageIndicators, IntPtr native_appIndicators, IntPtr native_level2)
		{
			global::Com.Selrilio.Atinternet.TaggingService __this = global::Java.Lang.Object.GetObject<global::Com.Selrilio.Atinternet.TaggingService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts each argument in signature order. The two visitor ints pass straight
			// through, and every reference is read with DoNotTransfer.
			string pageName = JNIEnv.GetString (native_pageName, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string> pageIndicators = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, string>.FromJniHandle (native_pageIndicators, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string> appIndicators = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, string>.FromJniHandle (native_appIndicators, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Integer level2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_level2, JniHandleOwnership.DoNotTransfer);
			__this.TagPage (pageName, visitorId, visitorCategory, pageIndicators, appIndicators, level2);
		}

		static Delegate GetTagPage_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_Integer_Handler ()
		{
			if (cb_tagPage_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_Integer_ == null)
				cb_tagPage_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_V) n_TagPage_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_Integer_);
			return cb_tagPage_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_Integer_;
		}

		static void n_TagPage_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pageName, IntPtr native_pageIndicators, IntPtr native_appIndicators, IntPtr native_level2)
		{
			global::Com.Selrilio.Atinternet.TaggingService __this = global::Java.Lang.Object.GetObject<global::Com.Selrilio.Atinternet.TaggingService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same conversions as the six-argument callback, without the visitor ints.
			string pageName = JNIEnv.GetString (native_pageName, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string> pageIndicators = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, string>.FromJniHandle (native_pageIndicators, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<global::Java.Lang.Integer, string> appIndicators = global::Android.Runtime.JavaDictionary<global::Java.Lang.Integer, string>.FromJniHandle (native_appIndicators, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Integer level2 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_level2, JniHandleOwnership.DoNotTransfer);
			__this.TagPage (pageName, pageIndicators, appIndicators, level2);
		}

		/// <summary>
		/// Reads the static Java field TAG on every access, with no caching. The field is found by
		/// its name plus its type, and TransferLocalRef frees the returned local reference once the
		/// string is read.
		/// </summary>
		[global::Android.Runtime.Register ("TAG")]
		public static string Tag {
			get {
				const string __id = "TAG.Ljava/lang/String;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}

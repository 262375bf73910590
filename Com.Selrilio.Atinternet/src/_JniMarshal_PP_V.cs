/*
 * Native callback signature taking only the JNI environment and object pointer; n_UnSetVisitor
 * matches it.
 */
namespace Com.Selrilio.Atinternet {
 using System;
 using Android.Runtime;
 using Java.Interop;
 using IntPtr = System.IntPtr;
 [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute (global::System.Runtime.InteropServices.CallingConvention.Winapi)]
 internal delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
}

/*
 * Native callback signature taking the JNI environment, the object pointer and two ints, returning
 * nothing; n_SetVisitor_II matches it.
 */
namespace Com.Selrilio.Atinternet {
 using System;
 using Android.Runtime;
 using Java.Interop;
 using IntPtr = System.IntPtr;
 [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute (global::System.Runtime.InteropServices.CallingConvention.Winapi)]
 internal delegate void _JniMarshal_PPII_V (IntPtr jnienv, IntPtr klass, int p0, int p1);
}

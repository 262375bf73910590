/*
 * Native callback signature with one reference argument and no result; the string SetVisitor and
 * SetIdClient callbacks share it.
 */
namespace Com.Selrilio.Atinternet {
 using System;
 using Android.Runtime;
 using Java.Interop;
 using IntPtr = System.IntPtr;
 [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute (global::System.Runtime.InteropServices.CallingConvention.Winapi)]
 internal delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
}

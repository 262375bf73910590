/*
 * Native callback signature with a reference, an int and a bool after environment and object;
 * n_Configure_Ljava_util_Map_IZ matches it.
 */
namespace Com.Selrilio.Atinternet {
 using System;
 using Android.Runtime;
 using Java.Interop;
 using IntPtr = System.IntPtr;
 [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute (global::System.Runtime.InteropServices.CallingConvention.Winapi)]
 internal delegate void _JniMarshal_PPLIZ_V (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, bool p2);
}

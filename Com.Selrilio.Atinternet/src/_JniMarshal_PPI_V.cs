/*
 * Native callback signature taking the JNI environment, the object pointer and one int, returning
 * nothing; n_SetVisitor_I matches it.
 */
namespace Com.Selrilio.Atinternet {
 using System;
 using Android.Runtime;
 using Java.Interop;
 using IntPtr = System.IntPtr;
 [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute (global::System.Runtime.InteropServices.CallingConvention.Winapi)]
 internal delegate void _JniMarshal_PPI_V (IntPtr jnienv, IntPtr klass, int p0);
}

/*
 * Native callback signature with three references after environment and object, returning nothing;
 * the TagAction callback matches it.
 */
namespace Com.Selrilio.Atinternet {
 using System;
 using Android.Runtime;
 using Java.Interop;
 using IntPtr = System.IntPtr;
 [global::System.Runtime.InteropServices.UnmanagedFunctionPointerAttribute (global::System.Runtime.InteropServices.CallingConvention.Winapi)]
 internal delegate void _JniMarshal_PPLLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2);
}

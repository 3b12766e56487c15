/*
 * Calls a native method of three arguments through one vtable slot of an RCW's interface, then
 * turns a failed HRESULT into an exception. Each overload first gets the RCW's interface pointer
 * for __typeHandle. It then reads slot __targetIndex of that pointer's vtable and passes the
 * interface pointer as the first argument.
 */
namespace McgInterop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.WindowsRuntime;

    /// <summary>
    /// Calls a method through the vtable slot of the given interface of an RCW and throws the
    /// exception for a failed HRESULT.
    /// </summary>
    static public unsafe class ComCallHelpers
    {
        static public void ComCall__HRESULT(__ComObject __this, RuntimeTypeHandle __typeHandle, int __targetIndex, uint arg0, void* arg1, void* arg2)
        {
            IntPtr pComThis = McgModuleManager.GetInterface(__this, __typeHandle);
            int hr = Intrinsics.StdCall__int__((*(IntPtr**)pComThis)[__targetIndex], pComThis, arg0, arg1, arg2);
            ThrowIfFailed(__this, hr);
        }

        static public void ComCall__HRESULT(__ComObject __this, RuntimeTypeHandle __typeHandle, int __targetIndex, void* arg0, void* arg1, void* arg2)
        {
            IntPtr pComThis = McgModuleManager.GetInterface(__this, __typeHandle);
            int hr = Intrinsics.StdCall__int__((*(IntPtr**)pComThis)[__targetIndex], pComThis, arg0, arg1, arg2);
            ThrowIfFailed(__this, hr);
        }

        static private void ThrowIfFailed(__ComObject __this, int hr)
        {
            // KeepAlive stops the RCW, whose own reference keeps pComThis valid, from being
            // collected and releasing that reference while the native call is still running.
            GC.KeepAlive(__this);
            // Only negative HRESULTs are failures; zero and positive success codes such as S_FALSE
            // (1) return normally.
            if (hr < 0)
            {
                throw McgMarshal.GetExceptionForHR(hr);
            }
        }
    }
}

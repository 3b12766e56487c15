namespace McgInterop
{
    /// <summary>
    /// Calls a method through the vtable slot of the given interface of an RCW and throws the
    /// exception for a failed HRESULT.
    /// </summary>
    static public unsafe class ComCallHelpers
    {
        static public void ComCall__HRESULT(global::System.__ComObject __this, global::System.RuntimeTypeHandle __typeHandle, int __targetIndex, uint arg0, void* arg1, void* arg2)
        {
            global::System.IntPtr pComThis = global::System.Runtime.InteropServices.McgModuleManager.GetInterface(__this, __typeHandle);
            int hr = global::System.Runtime.InteropServices.WindowsRuntime.Intrinsics.StdCall__int__((*(global::System.IntPtr**)pComThis)[__targetIndex], pComThis, arg0, arg1, arg2);
            ThrowIfFailed(__this, hr);
        }

        static public void ComCall__HRESULT(global::System.__ComObject __this, global::System.RuntimeTypeHandle __typeHandle, int __targetIndex, void* arg0, void* arg1, void* arg2)
        {
            global::System.IntPtr pComThis = global::System.Runtime.InteropServices.McgModuleManager.GetInterface(__this, __typeHandle);
            int hr = global::System.Runtime.InteropServices.WindowsRuntime.Intrinsics.StdCall__int__((*(global::System.IntPtr**)pComThis)[__targetIndex], pComThis, arg0, arg1, arg2);
            ThrowIfFailed(__this, hr);
        }

        static private void ThrowIfFailed(global::System.__ComObject __this, int hr)
        {
            global::System.GC.KeepAlive(__this);
            if (hr < 0)
            {
                throw global::System.Runtime.InteropServices.McgMarshal.GetExceptionForHR(hr);
            }
        }
    }
}

namespace System.Runtime.InteropServices.WindowsRuntime
{
    /// <summary>
    /// Calls a native method through the function pointer read from its vtable slot, passing the
    /// interface pointer first; the native method returns an HRESULT.
    /// </summary>
    static internal unsafe class Intrinsics
    {
        static internal int StdCall__int__(global::System.IntPtr pfn, global::System.IntPtr pThis)
        {
            return ((delegate* unmanaged<global::System.IntPtr, int>)pfn)(pThis);
        }

        static internal int StdCall__int__(global::System.IntPtr pfn, global::System.IntPtr pThis, global::System.IntPtr arg0)
        {
            return ((delegate* unmanaged<global::System.IntPtr, global::System.IntPtr, int>)pfn)(pThis, arg0);
        }

        static internal int StdCall__int__(global::System.IntPtr pfn, global::System.IntPtr pThis, uint arg0)
        {
            return ((delegate* unmanaged<global::System.IntPtr, uint, int>)pfn)(pThis, arg0);
        }

        static internal int StdCall__int__(global::System.IntPtr pfn, global::System.IntPtr pThis, void* arg0)
        {
            return ((delegate* unmanaged<global::System.IntPtr, void*, int>)pfn)(pThis, arg0);
        }

        static internal int StdCall__int__(global::System.IntPtr pfn, global::System.IntPtr pThis, global::System.IntPtr arg0, void* arg1)
        {
            return ((delegate* unmanaged<global::System.IntPtr, global::System.IntPtr, void*, int>)pfn)(pThis, arg0, arg1);
        }

        static internal int StdCall__int__(global::System.IntPtr pfn, global::System.IntPtr pThis, global::System.IntPtr arg0, global::System.IntPtr arg1, void* arg2)
        {
            return ((delegate* unmanaged<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, void*, int>)pfn)(pThis, arg0, arg1, arg2);
        }

        static internal int StdCall__int__(global::System.IntPtr pfn, global::System.IntPtr pThis, uint arg0, void* arg1, void* arg2)
        {
            return ((delegate* unmanaged<global::System.IntPtr, uint, void*, void*, int>)pfn)(pThis, arg0, arg1, arg2);
        }

        static internal int StdCall__int__(global::System.IntPtr pfn, global::System.IntPtr pThis, void* arg0, void* arg1, void* arg2)
        {
            return ((delegate* unmanaged<global::System.IntPtr, void*, void*, void*, int>)pfn)(pThis, arg0, arg1, arg2);
        }
    }
}

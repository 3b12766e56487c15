/*
 * Invokes native methods by function pointer through the unmanaged calling convention, with one
 * overload for each argument shape. The interface pointer always goes first, and the int result is
 * the method's HRESULT, which callers check. pfn is cast as it stands to the overload's signature,
 * so the caller must choose the overload whose argument types match the native method's, since a
 * mismatch is not detected.
 */
namespace System.Runtime.InteropServices.WindowsRuntime
{
    /// <summary>
    /// Calls a native method through the function pointer read from its vtable slot, passing the
    /// interface pointer first; the native method returns an HRESULT.
    /// </summary>
    static internal unsafe class Intrinsics
    {
        static internal int StdCall__int__(IntPtr pfn, IntPtr pThis)
        {
            // A delegate* unmanaged with no convention named uses the platform default: stdcall on
            // 32-bit x86 Windows, and the single native convention elsewhere.
            return ((delegate* unmanaged<IntPtr, int>)pfn)(pThis);
        }

        static internal int StdCall__int__(IntPtr pfn, IntPtr pThis, IntPtr arg0)
        {
            return ((delegate* unmanaged<IntPtr, IntPtr, int>)pfn)(pThis, arg0);
        }

        static internal int StdCall__int__(IntPtr pfn, IntPtr pThis, uint arg0)
        {
            return ((delegate* unmanaged<IntPtr, uint, int>)pfn)(pThis, arg0);
        }

        static internal int StdCall__int__(IntPtr pfn, IntPtr pThis, void* arg0)
        {
            return ((delegate* unmanaged<IntPtr, void*, int>)pfn)(pThis, arg0);
        }

        static internal int StdCall__int__(IntPtr pfn, IntPtr pThis, IntPtr arg0, void* arg1)
        {
            return ((delegate* unmanaged<IntPtr, IntPtr, void*, int>)pfn)(pThis, arg0, arg1);
        }

        static internal int StdCall__int__(IntPtr pfn, IntPtr pThis, IntPtr arg0, IntPtr arg1, void* arg2)
        {
            return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, void*, int>)pfn)(pThis, arg0, arg1, arg2);
        }

        static internal int StdCall__int__(IntPtr pfn, IntPtr pThis, uint arg0, void* arg1, void* arg2)
        {
            return ((delegate* unmanaged<IntPtr, uint, void*, void*, int>)pfn)(pThis, arg0, arg1, arg2);
        }

        static internal int StdCall__int__(IntPtr pfn, IntPtr pThis, void* arg0, void* arg1, void* arg2)
        {
            return ((delegate* unmanaged<IntPtr, void*, void*, void*, int>)pfn)(pThis, arg0, arg1, arg2);
        }
    }
}

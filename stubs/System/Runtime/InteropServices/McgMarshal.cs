// Stand-in for McgMarshal, ExceptionHelpers and ExternalInterop of the .NET Native interop runtime:
// HRESULTs to exceptions, releasing native references, and HSTRING-like strings in native memory
// (a 32-bit length, then the UTF-16 characters).
namespace System.Runtime.InteropServices
{
    static public unsafe class McgMarshal
    {
        static public global::System.Exception GetExceptionForHR(int hr)
        {
            return global::System.Runtime.InteropServices.Marshal.GetExceptionForHR(hr);
        }

        /// <summary>Frees what a marshaller made for a T: the HSTRING of a string, else an interface reference.</summary>
        static public void CleanupNative<T>(global::System.IntPtr pNative)
        {
            if (typeof(T) == typeof(string))
            {
                global::System.Runtime.InteropServices.Marshal.FreeHGlobal(pNative);
            }
            else
            {
                ComSafeRelease(pNative);
            }
        }

        static public bool ComparerEquals<T>(T left, T right)
        {
            return global::System.Collections.Generic.EqualityComparer<T>.Default.Equals(left, right);
        }

        static public void ComSafeRelease(global::System.IntPtr pComItf)
        {
            if (pComItf != global::System.IntPtr.Zero)
            {
                global::System.Runtime.InteropServices.WindowsRuntime.Intrinsics.StdCall__int__((*(global::System.IntPtr**)pComItf)[2], pComItf);
            }
        }

        static internal global::System.IntPtr StringToHString(string value)
        {
            if (value == null)
            {
                return global::System.IntPtr.Zero;
            }

            global::System.IntPtr hstring = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(int) + value.Length * sizeof(char));
            *(int*)hstring = value.Length;
            value.AsSpan().CopyTo(new global::System.Span<char>((char*)(hstring + sizeof(int)), value.Length));
            return hstring;
        }

        static internal string HStringToString(global::System.IntPtr hstring)
        {
            return hstring == global::System.IntPtr.Zero ? null : new string((char*)(hstring + sizeof(int)), 0, *(int*)hstring);
        }
    }

    static public class ExceptionHelpers
    {
        internal const int E_BOUNDS = unchecked((int)0x8000000B);
    }

    static public unsafe class ExternalInterop
    {
        static public void SafeCoTaskMemFree(void* pMemory)
        {
            if (pMemory != null)
            {
                global::System.Runtime.InteropServices.Marshal.FreeCoTaskMem((global::System.IntPtr)pMemory);
            }
        }
    }
}

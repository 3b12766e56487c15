// Stand-in for McgMarshal, ExceptionHelpers and ExternalInterop of the .NET Native interop runtime:
// HRESULTs to exceptions, releasing native references, and HSTRING-like strings in native memory
// (a 32-bit length, then the UTF-16 characters).
namespace System.Runtime.InteropServices
{
    static public unsafe class McgMarshal
    {
        static public Exception GetExceptionForHR(int hr)
        {
            return Marshal.GetExceptionForHR(hr);
        }

        /// <summary>Frees what a marshaller made for a T: the HSTRING of a string, else an interface reference.</summary>
        static public void CleanupNative<T>(IntPtr pNative)
        {
            if (typeof(T) == typeof(string))
            {
                Marshal.FreeHGlobal(pNative);
            }
            else
            {
                ComSafeRelease(pNative);
            }
        }

        static public bool ComparerEquals<T>(T left, T right)
        {
            return Collections.Generic.EqualityComparer<T>.Default.Equals(left, right);
        }

        static public void ComSafeRelease(IntPtr pComItf)
        {
            if (pComItf != IntPtr.Zero)
            {
                WindowsRuntime.Intrinsics.StdCall__int__((*(IntPtr**)pComItf)[2], pComItf);
            }
        }

        static internal IntPtr StringToHString(string value)
        {
            if (value == null)
            {
                return IntPtr.Zero;
            }

            IntPtr hstring = Marshal.AllocHGlobal(sizeof(int) + value.Length * sizeof(char));
            *(int*)hstring = value.Length;
            value.AsSpan().CopyTo(new Span<char>((char*)(hstring + sizeof(int)), value.Length));
            return hstring;
        }

        static internal string HStringToString(IntPtr hstring)
        {
            return hstring == IntPtr.Zero ? null : new string((char*)(hstring + sizeof(int)), 0, *(int*)hstring);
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
                Marshal.FreeCoTaskMem((IntPtr)pMemory);
            }
        }
    }
}

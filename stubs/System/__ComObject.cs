// Stand-in for System.__ComObject of the .NET Native interop runtime: the base of every RCW. It holds
// one reference to the native object's interface pointer and releases it when it is collected.
namespace System
{
    public class __ComObject
    {
        internal global::System.IntPtr m_pComItf;

        ~__ComObject()
        {
            global::System.Runtime.InteropServices.McgMarshal.ComSafeRelease(m_pComItf);
        }
    }
}

/*
 * Marshals calls through an RCW's interface to native methods that take at most one argument and
 * return an HRESULT, with out values written through a pointer. Func_ stubs return a value and
 * Proc_ stubs return nothing. The string and TResult variants chain together: the argument is
 * turned into a native form the stub owns, the call is made, and that native form is freed. The
 * returned pointer is then converted to its object by ToObject, which drops the reference that
 * pointer carried.
 */
namespace McgInterop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.WindowsRuntime;

    /// <summary>
    /// Marshalling stubs shared by the interfaces' StubClass methods: each takes the RCW, the
    /// interface it calls through and the vtable slot of the method.
    /// </summary>
    static public unsafe class ForwardComSharedStubs
    {
        [McgGeneratedMarshallingCodeAttribute]
        static public string Func_string__<TThis>(__ComObject __this, int __targetIndex)
        {
            // The string comes back as an HSTRING pointer that this code owns; ToObject reads it
            // into a string and then frees it.
            return ToObject<string>(Func_TOut__<TThis, IntPtr>(__this, __targetIndex));
        }

        [McgGeneratedMarshallingCodeAttribute]
        static public IntPtr Func_string__IntPtr__<TThis>(__ComObject __this, string arg0, int __targetIndex)
        {
            return Func_TArg0__IntPtr__<TThis, string>(__this, arg0, __targetIndex);
        }

        [McgGeneratedMarshallingCodeAttribute]
        static public TResult Func_string__TResult__<TThis, TResult>(__ComObject __this, string arg0, int __targetIndex)
        {
            return Func_TArg0__TResult__<TThis, string, TResult>(__this, arg0, __targetIndex);
        }

        [McgGeneratedMarshallingCodeAttribute]
        static public TResult Func_TArg0__TResult__<TThis, TArg0, TResult>(__ComObject __this, TArg0 arg0, int __targetIndex)
        {
            return ToObject<TResult>(Func_TArg0__IntPtr__<TThis, TArg0>(__this, arg0, __targetIndex));
        }

        [McgGeneratedMarshallingCodeAttribute]
        static public uint Func_uint__<TThis>(__ComObject __this, int __targetIndex)
        {
            return Func_TOut__<TThis, uint>(__this, __targetIndex);
        }

        [McgGeneratedMarshallingCodeAttribute]
        static public void Proc_uint__<TThis>(__ComObject __this, uint arg0, int __targetIndex)
        {
            IntPtr pComThis = McgModuleManager.GetInterface(__this, typeof(TThis).TypeHandle);
            // The uint goes by value and there is no out pointer, so only the HRESULT comes back.
            int hr = Intrinsics.StdCall__int__((*(IntPtr**)pComThis)[__targetIndex], pComThis, arg0);
            GC.KeepAlive(__this);
            if (hr < 0)
            {
                throw McgMarshal.GetExceptionForHR(hr);
            }
        }

        /// <summary>Calls a method whose only argument is its out value; the caller owns what comes back.</summary>
        [McgGeneratedMarshallingCodeAttribute]
        static internal TOut Func_TOut__<TThis, TOut>(__ComObject __this, int __targetIndex) where TOut : unmanaged
        {
            IntPtr pComThis = McgModuleManager.GetInterface(__this, typeof(TThis).TypeHandle);
            // TOut is constrained to unmanaged so that its address can be passed as the native out
            // pointer.
            TOut __retVal = default(TOut);
            int hr = Intrinsics.StdCall__int__((*(IntPtr**)pComThis)[__targetIndex], pComThis, &__retVal);
            GC.KeepAlive(__this);
            if (hr < 0)
            {
                throw McgMarshal.GetExceptionForHR(hr);
            }

            return __retVal;
        }

        /// <summary>Calls a method of one argument and an out pointer; the caller owns what comes back.</summary>
        [McgGeneratedMarshallingCodeAttribute]
        static internal IntPtr Func_TArg0__IntPtr__<TThis, TArg0>(__ComObject __this, TArg0 arg0, int __targetIndex)
        {
            IntPtr pComThis = McgModuleManager.GetInterface(__this, typeof(TThis).TypeHandle);
            // Both start at zero so that, if ObjectToComInterface throws before assigning, the
            // finally block gets IntPtr.Zero rather than an unset value.
            IntPtr arg0Native = IntPtr.Zero;
            IntPtr __retVal = IntPtr.Zero;
            try
            {
                // The conversion sits inside the try so the native form of arg0 is freed even when
                // the call then fails and GetExceptionForHR's exception is thrown.
                arg0Native = McgModuleManager.ObjectToComInterface(arg0, typeof(TArg0).TypeHandle);
                int hr = Intrinsics.StdCall__int__((*(IntPtr**)pComThis)[__targetIndex], pComThis, arg0Native, &__retVal);
                GC.KeepAlive(__this);
                if (hr < 0)
                {
                    throw McgMarshal.GetExceptionForHR(hr);
                }

                // The returned pointer is not freed here: the caller owns it, either ToObject or a
                // raw-pointer caller such as Func_string__IntPtr__.
                return __retVal;
            }
            finally
            {
                // The native form of arg0 is cleaned up by its static type TArg0, on success and
                // on failure alike.
                McgMarshal.CleanupNative<TArg0>(arg0Native);
            }
        }

        /// <summary>Turns a returned pointer into its object, then drops the reference it carried.</summary>
        static internal TResult ToObject<TResult>(IntPtr pComItf)
        {
            try
            {
                // If the conversion throws, the finally block still cleans up pComItf, so the
                // returned reference is not left behind.
                return (TResult)McgModuleManager.ComInterfaceToObject(pComItf, typeof(TResult).TypeHandle);
            }
            finally
            {
                McgMarshal.CleanupNative<TResult>(pComItf);
            }
        }
    }
}

namespace McgInterop
{
    /// <summary>
    /// Marshalling stubs shared by the interfaces' StubClass methods: each takes the RCW, the
    /// interface it calls through and the vtable slot of the method.
    /// </summary>
    static public unsafe class ForwardComSharedStubs
    {
        [global::System.Runtime.InteropServices.McgGeneratedMarshallingCodeAttribute]
        static public string Func_string__<TThis>(global::System.__ComObject __this, int __targetIndex)
        {
            return ToObject<string>(Func_IntPtr__<TThis>(__this, __targetIndex));
        }

        [global::System.Runtime.InteropServices.McgGeneratedMarshallingCodeAttribute]
        static public global::System.IntPtr Func_string__IntPtr__<TThis>(global::System.__ComObject __this, string arg0, int __targetIndex)
        {
            return Func_TArg0__IntPtr__<TThis, string>(__this, arg0, __targetIndex);
        }

        [global::System.Runtime.InteropServices.McgGeneratedMarshallingCodeAttribute]
        static public TResult Func_string__TResult__<TThis, TResult>(global::System.__ComObject __this, string arg0, int __targetIndex)
        {
            return Func_TArg0__TResult__<TThis, string, TResult>(__this, arg0, __targetIndex);
        }

        [global::System.Runtime.InteropServices.McgGeneratedMarshallingCodeAttribute]
        static public TResult Func_TArg0__TResult__<TThis, TArg0, TResult>(global::System.__ComObject __this, TArg0 arg0, int __targetIndex)
        {
            return ToObject<TResult>(Func_TArg0__IntPtr__<TThis, TArg0>(__this, arg0, __targetIndex));
        }

        [global::System.Runtime.InteropServices.McgGeneratedMarshallingCodeAttribute]
        static public uint Func_uint__<TThis>(global::System.__ComObject __this, int __targetIndex)
        {
            global::System.IntPtr pComThis = global::System.Runtime.InteropServices.McgModuleManager.GetInterface(__this, typeof(TThis).TypeHandle);
            uint __retVal;
            int hr = global::System.Runtime.InteropServices.WindowsRuntime.Intrinsics.StdCall__int__((*(global::System.IntPtr**)pComThis)[__targetIndex], pComThis, &__retVal);
            global::System.GC.KeepAlive(__this);
            if (hr < 0)
            {
                throw global::System.Runtime.InteropServices.McgMarshal.GetExceptionForHR(hr);
            }

            return __retVal;
        }

        [global::System.Runtime.InteropServices.McgGeneratedMarshallingCodeAttribute]
        static public void Proc_uint__<TThis>(global::System.__ComObject __this, uint arg0, int __targetIndex)
        {
            global::System.IntPtr pComThis = global::System.Runtime.InteropServices.McgModuleManager.GetInterface(__this, typeof(TThis).TypeHandle);
            int hr = global::System.Runtime.InteropServices.WindowsRuntime.Intrinsics.StdCall__int__((*(global::System.IntPtr**)pComThis)[__targetIndex], pComThis, arg0);
            global::System.GC.KeepAlive(__this);
            if (hr < 0)
            {
                throw global::System.Runtime.InteropServices.McgMarshal.GetExceptionForHR(hr);
            }
        }

        /// <summary>Calls a method whose only argument is its out pointer; the caller owns what comes back.</summary>
        [global::System.Runtime.InteropServices.McgGeneratedMarshallingCodeAttribute]
        static internal global::System.IntPtr Func_IntPtr__<TThis>(global::System.__ComObject __this, int __targetIndex)
        {
            global::System.IntPtr pComThis = global::System.Runtime.InteropServices.McgModuleManager.GetInterface(__this, typeof(TThis).TypeHandle);
            global::System.IntPtr __retVal = global::System.IntPtr.Zero;
            int hr = global::System.Runtime.InteropServices.WindowsRuntime.Intrinsics.StdCall__int__((*(global::System.IntPtr**)pComThis)[__targetIndex], pComThis, &__retVal);
            global::System.GC.KeepAlive(__this);
            if (hr < 0)
            {
                throw global::System.Runtime.InteropServices.McgMarshal.GetExceptionForHR(hr);
            }

            return __retVal;
        }

        /// <summary>Calls a method of one argument and an out pointer; the caller owns what comes back.</summary>
        [global::System.Runtime.InteropServices.McgGeneratedMarshallingCodeAttribute]
        static internal global::System.IntPtr Func_TArg0__IntPtr__<TThis, TArg0>(global::System.__ComObject __this, TArg0 arg0, int __targetIndex)
        {
            global::System.IntPtr pComThis = global::System.Runtime.InteropServices.McgModuleManager.GetInterface(__this, typeof(TThis).TypeHandle);
            global::System.IntPtr arg0Native = global::System.IntPtr.Zero;
            global::System.IntPtr __retVal = global::System.IntPtr.Zero;
            try
            {
                arg0Native = global::System.Runtime.InteropServices.McgModuleManager.ObjectToComInterface(arg0, typeof(TArg0).TypeHandle);
                int hr = global::System.Runtime.InteropServices.WindowsRuntime.Intrinsics.StdCall__int__((*(global::System.IntPtr**)pComThis)[__targetIndex], pComThis, arg0Native, &__retVal);
                global::System.GC.KeepAlive(__this);
                if (hr < 0)
                {
                    throw global::System.Runtime.InteropServices.McgMarshal.GetExceptionForHR(hr);
                }

                return __retVal;
            }
            finally
            {
                global::System.Runtime.InteropServices.McgMarshal.CleanupNative<TArg0>(arg0Native);
            }
        }

        /// <summary>Turns a returned pointer into its object, then drops the reference it carried.</summary>
        static internal TResult ToObject<TResult>(global::System.IntPtr pComItf)
        {
            try
            {
                return (TResult)global::System.Runtime.InteropServices.McgModuleManager.ComInterfaceToObject(pComItf, typeof(TResult).TypeHandle);
            }
            finally
            {
                global::System.Runtime.InteropServices.McgMarshal.CleanupNative<TResult>(pComItf);
            }
        }
    }
}

/*
 * Moves bytes between managed arrays and COM buffers by calling two slots of a statics COM object
 * directly, without the shared stubs. CreateFromByteArray pins the array, passes its length and
 * address, and wraps the returned IBuffer pointer. CopyToByteArray turns a managed IBuffer into an
 * interface pointer, receives a length and a block allocated by the callee, and copies that block
 * into a new array. Each method releases, in a finally block, every native reference or block it
 * obtains.
 */
namespace Windows.Security.Cryptography
{
    using System.Runtime.CompilerServices;
    using McgCore = global::McgInterop.McgCoreHelpers;
    using ComCall = global::McgInterop.ComCallHelpers;

    static public class ICryptographicBufferStatics__Impl
    {
        static public class StubClass
        {
            [McgGeneratedMarshallingCode]
            static public unsafe global::Windows.Storage.Streams.IBuffer CreateFromByteArray(System.__ComObject __this, System.Byte[] value)
            {
                uint valueManagedSize = 0;
                global::Windows.Storage.Streams.IBuffer__Impl.Vtbl** __retVal_impl = default(global::Windows.Storage.Streams.IBuffer__Impl.Vtbl**);
                global::Windows.Storage.Streams.IBuffer __retVal_ret_managed;
                try
                {
                    if (value != null)
                    {
                        valueManagedSize = (uint)value.Length;
                    }
                    // Pinning stops the array from moving while native code reads through the
                    // pointer. The pointer is valid only inside this block, so the call must stay
                    // here.
                    fixed (byte* pinned_value = McgCore.GetArrayForCompat<System.Byte>(value))
                    {
                        // The length goes before the pointer, the usual Windows Runtime order for
                        // an input array, and it stays 0 for a null array. The new buffer's
                        // interface pointer is written to __retVal_impl.
                        ComCall.ComCall__HRESULT(__this, typeof(global::Windows.Security.Cryptography.ICryptographicBufferStatics).TypeHandle, Vtbl.idx_CreateFromByteArray, valueManagedSize, pinned_value, &__retVal_impl);
                        __retVal_ret_managed = (global::Windows.Storage.Streams.IBuffer)global::System.Runtime.InteropServices.McgModuleManager.ComInterfaceToObject((System.IntPtr)__retVal_impl, typeof(global::Windows.Storage.Streams.IBuffer).TypeHandle);
                    }
                    return __retVal_ret_managed;
                }
                finally
                {
                    // Drops the reference returned by the call. The variable starts as default, so
                    // the release gets a defined value even if the call throws first.
                    System.Runtime.InteropServices.McgMarshal.ComSafeRelease((System.IntPtr)__retVal_impl);
                }
            }
            [McgGeneratedMarshallingCode]
            static public unsafe void CopyToByteArray(System.__ComObject __this, global::Windows.Storage.Streams.IBuffer buffer, out System.Byte[] value)
            {
                global::Windows.Storage.Streams.IBuffer__Impl.Vtbl** bufferComMemory = default(global::Windows.Storage.Streams.IBuffer__Impl.Vtbl**);
                byte* valueComMemory = default(byte*);
                uint valueManagedSize = 0;
                try
                {
                    // Marshalling instance argument: buffer
                    bufferComMemory = (global::Windows.Storage.Streams.IBuffer__Impl.Vtbl**)global::System.Runtime.InteropServices.McgModuleManager.ObjectToComInterface(buffer, typeof(global::Windows.Storage.Streams.IBuffer).TypeHandle);

                    // The callee fills in both the element count and a pointer to memory it
                    // allocated.
                    ComCall.ComCall__HRESULT(__this, typeof(global::Windows.Security.Cryptography.ICryptographicBufferStatics).TypeHandle, Vtbl.idx_CopyToByteArray, bufferComMemory, &valueManagedSize, &valueComMemory);

                    // Marshalling out argument: value
                    if (valueComMemory == null)
                    {
                        value = null;
                    }
                    else
                    {
                        // Copies one byte at a time, so a count of 3 gives a 3-element array
                        // holding the first 3 bytes at the returned pointer. A count of 0 with a
                        // non-null pointer gives an empty array.
                        value = new byte[valueManagedSize];
                        for (uint index = 0; index < valueManagedSize; ++index)
                        {
                            value[index] = valueComMemory[index];
                        }
                    }
                }
                finally
                {
                    global::System.Runtime.InteropServices.McgMarshal.ComSafeRelease((System.IntPtr)bufferComMemory);
                    // Keeps buffer reachable until the native call has finished with its interface
                    // pointer.
                    System.GC.KeepAlive(buffer);
                    // The returned block belongs to the caller and is freed with the COM task
                    // allocator after its bytes are copied.
                    global::System.Runtime.InteropServices.ExternalInterop.SafeCoTaskMemFree(valueComMemory);
                }
            }
        }
        [DependencyReductionConditionallyDependentAttribute(typeof(global::Windows.Security.Cryptography.ICryptographicBufferStatics))]
        public struct Vtbl
        {
            internal const int idx_CreateFromByteArray = 9;
            internal const int idx_CopyToByteArray = 10;
        }
    }
}

/*
 * Reads a buffer's capacity, and reads or writes its length, through three COM vtable slots. The
 * stubs make the calls, and DispatchClass exposes them as IBuffer properties on a wrapped COM
 * object. Vtbl holds both the slot indices and a struct laid out like the native vtable.
 */
namespace Windows.Storage.Streams
{
    using System.Runtime.CompilerServices;
    using static global::McgInterop.ForwardComSharedStubs;

    static public class IBuffer__Impl
    {
        static public class StubClass
        {
            [McgGeneratedMarshallingCode]
            static public uint get_Capacity(System.__ComObject __this)
            {
                return Func_uint__<global::Windows.Storage.Streams.IBuffer>(__this, Vtbl.idx_get_Capacity);
            }
            [McgGeneratedMarshallingCode]
            static public uint get_Length(System.__ComObject __this)
            {
                return Func_uint__<global::Windows.Storage.Streams.IBuffer>(__this, Vtbl.idx_get_Length);
            }
            [McgGeneratedMarshallingCode]
            static public void put_Length(System.__ComObject __this, uint value)
            {
                Proc_uint__<global::Windows.Storage.Streams.IBuffer>(__this, value, Vtbl.idx_put_Length);
            }
        }

        [DependencyReductionConditionallyDependentAttribute(typeof(global::Windows.Storage.Streams.IBuffer))]
        abstract public class DispatchClass: System.__ComObject, global::Windows.Storage.Streams.IBuffer
        {
            /// <summary>
            /// Only a getter is provided, so Capacity cannot be set through this wrapper.
            /// </summary>
            uint global::Windows.Storage.Streams.IBuffer.Capacity
            {
                [McgGeneratedMarshallingCode]
                get { return global::Windows.Storage.Streams.IBuffer__Impl.StubClass.get_Capacity(this); }
            }
            uint global::Windows.Storage.Streams.IBuffer.Length
            {
                [McgGeneratedMarshallingCode]
                get { return global::Windows.Storage.Streams.IBuffer__Impl.StubClass.get_Length(this); }
                [McgGeneratedMarshallingCode]
                set { global::Windows.Storage.Streams.IBuffer__Impl.StubClass.put_Length(this, value); }
            }
        }

        [McgRootsTypeAttribute(typeof(global::Windows.Storage.Streams.IBuffer))]
        [DependencyReductionConditionallyDependentAttribute(typeof(global::Windows.Storage.Streams.IBuffer))]
        public struct Vtbl
        {
            internal const int idx_get_Capacity = 6;
            internal const int idx_get_Length = 7;
            internal const int idx_put_Length = 8;


            /// <summary>
            /// A single static instance whose contents come from the named data blob, not from code
            /// here.
            /// </summary>
            [InitDataBlobAttribute(typeof(at), "$$Windows_Storage_Streams_IBuffer__Impl_Vtbl__s_theCcwVtable")]
            public static IBuffer__Impl.Vtbl s_theCcwVtable;
            /// <summary>
            /// The fields must stay in slot order. These six standard entries fill slots 0 to 5, so
            /// pfnget_Capacity is the seventh field, slot 6, which matches idx_get_Capacity.
            /// Reordering fields or inserting one would shift every later method.
            /// </summary>
            nint pfnQueryInterface;
            nint pfnAddRef;
            nint pfnRelease;
            nint pfnGetIids;
            nint pfnGetRuntimeClassName;
            nint pfnGetTrustLevel;
            nint pfnget_Capacity_Windows_Storage_Streams__IBuffer;
            nint pfnget_Length_Windows_Storage_Streams__IBuffer;
            nint pfnput_Length_Windows_Storage_Streams__IBuffer;
            public static nint pNativeVtable;
        }
    }
}

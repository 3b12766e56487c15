/*
 * Opens a file, or any storage item, by name in a folder COM object by calling slots 10 and 12,
 * and returns the async operations they produce. DispatchClass lets a managed reference to the COM
 * object be used through the IStorageFolder interface. Its GetFileAsync passes the object itself
 * to the matching stub, which makes the vtable call.
 */
namespace Windows.Storage
{
    using System.Runtime.CompilerServices;
    using static global::McgInterop.ForwardComSharedStubs;

    static public class IStorageFolder__Impl
    {
        static public class StubClass
        {
            [McgGeneratedMarshallingCode]
            static public global::Windows.Foundation.IAsyncOperation<global::Windows.Storage.StorageFile> GetFileAsync(System.__ComObject __this, System.String name)
            {
                // The call returns an async operation right away, and the file is delivered when
                // that operation completes.
                return Func_string__TResult__<global::Windows.Storage.IStorageFolder, global::Windows.Foundation.IAsyncOperation<global::Windows.Storage.StorageFile>>(__this, name, Vtbl.idx_GetFileAsync);
            }
            [McgGeneratedMarshallingCode]
            static public global::Windows.Foundation.IAsyncOperation<global::Windows.Storage.IStorageItem> GetItemAsync(System.__ComObject __this, System.String name)
            {
                // Slot 11 is not wrapped here. The result type is IStorageItem rather than StorageFile.
                return Func_string__TResult__<global::Windows.Storage.IStorageFolder, global::Windows.Foundation.IAsyncOperation<global::Windows.Storage.IStorageItem>>(__this, name, Vtbl.idx_GetItemAsync);
            }
        }
        
        [DependencyReductionConditionallyDependentAttribute(typeof(global::Windows.Storage.IStorageFolder))]
        abstract public class DispatchClass: System.__ComObject, global::Windows.Storage.IStorageFolder, global::Windows.Storage.IStorageItem
        {
            [McgGeneratedMarshallingCode]
            global::Windows.Foundation.IAsyncOperation<global::Windows.Storage.StorageFile> global::Windows.Storage.IStorageFolder.GetFileAsync(System.String name)
            {
                return global::Windows.Storage.IStorageFolder__Impl.StubClass.GetFileAsync(this, name);
            }
        }
        
        [DependencyReductionConditionallyDependentAttribute(typeof(global::Windows.Storage.IStorageFolder))]
        public struct Vtbl
        {
            /// <summary>
            /// GetFileAsync and GetItemAsync take the same argument types, so a wrong index here
            /// would not be caught by the argument types.
            /// </summary>
            internal const int idx_GetFileAsync = 10;
            internal const int idx_GetItemAsync = 12;
        }
    }
}

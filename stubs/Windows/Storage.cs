// Stand-in for the Windows SDK's Windows.Storage types that the stubs name: IStorageFolder (only
// GetFileAsync, which the first commit's DispatchClass implements), IStorageItem, and the RCW classes
// StorageFile and StorageFolder with only Path, read through IStorageItem's slot 12.
namespace Windows.Storage
{
    using static global::McgInterop.ForwardComSharedStubs;

    public interface IStorageFolder
    {
        global::Windows.Foundation.IAsyncOperation<global::Windows.Storage.StorageFile> GetFileAsync(string name);
    }

    public interface IStorageItem
    {
    }

    public sealed class StorageFile : System.__ComObject, global::Windows.Storage.IStorageItem
    {
        public string Path
        {
            get { return global::Windows.Storage.IStorageItem__Impl.StubClass.get_Path(this); }
        }
    }

    public sealed class StorageFolder : global::Windows.Storage.IStorageFolder__Impl.DispatchClass
    {
        public string Path
        {
            get { return global::Windows.Storage.IStorageItem__Impl.StubClass.get_Path(this); }
        }
    }

    static public class IStorageItem__Impl
    {
        static public class StubClass
        {
            [McgGeneratedMarshallingCode]
            static public string get_Path(System.__ComObject __this)
            {
                return Func_string__<global::Windows.Storage.IStorageItem>(__this, 12);
            }
        }
    }
}

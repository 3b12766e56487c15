// Stand-in for the Windows Runtime's Windows.Storage objects over the file system: StorageFolder and
// StorageFile objects for a directory or a file, and the IAsyncOperation objects that a folder's
// GetFileAsync and GetItemAsync return. Only the slots that the first commit and the RCW classes'
// Path call are filled.
namespace WinRT
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using unsafe StringGetter = delegate* unmanaged<System.IntPtr, System.IntPtr*, int>;
    using unsafe Creator = delegate* unmanaged<System.IntPtr, System.IntPtr, System.IntPtr*, int>;

    /// <summary>A file or folder: IStorageItem's slot 12, Path.</summary>
    internal abstract unsafe class StorageItem : NativeObject
    {
        static protected readonly IntPtr s_itemVtable = Vtable(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, (IntPtr)(StringGetter)(&GetPath));
        protected readonly string m_path;

        protected StorageItem(string runtimeClassName, string path, params (Type Interface, IntPtr Vtable)[] interfaces)
            : base(runtimeClassName, GCHandleType.Normal, interfaces)
        {
            m_path = path;
        }

        [UnmanagedCallersOnly]
        static private int GetPath(IntPtr pThis, IntPtr* value)
        {
            return Invoke<StorageItem>(pThis, item => *value = McgMarshal.StringToHString(item.m_path));
        }
    }

    internal sealed class StorageFile : StorageItem
    {
        public StorageFile(string path)
            : base("Windows.Storage.StorageFile", path, (typeof(global::Windows.Storage.IStorageItem), s_itemVtable))
        {
        }
    }

    /// <summary>A directory: IStorageFolder's slots 10, GetFileAsync, and 12, GetItemAsync, by a name within it.</summary>
    internal sealed unsafe class StorageFolder : StorageItem
    {
        static private readonly IntPtr s_folderVtable = Vtable(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, (IntPtr)(Creator)(&GetFileAsync), IntPtr.Zero, (IntPtr)(Creator)(&GetItemAsync));

        public StorageFolder(string path)
            : base("Windows.Storage.StorageFolder", Path.GetFullPath(path), (typeof(global::Windows.Storage.IStorageFolder), s_folderVtable), (typeof(global::Windows.Storage.IStorageItem), s_itemVtable))
        {
            if (!Directory.Exists(m_path))
            {
                throw new FileNotFoundException("The folder does not exist.", m_path);
            }
        }

        [UnmanagedCallersOnly]
        static private int GetFileAsync(IntPtr pThis, IntPtr name, IntPtr* operation)
        {
            return Invoke<StorageFolder>(pThis, folder =>
            {
                string path = Path.Combine(folder.m_path, McgMarshal.HStringToString(name));
                *operation = new AsyncOperation(typeof(global::Windows.Foundation.IAsyncOperation<global::Windows.Storage.StorageFile>), () => File.Exists(path) ? new StorageFile(path) : throw new FileNotFoundException("The file does not exist.", path)).Pointer;
            });
        }

        [UnmanagedCallersOnly]
        static private int GetItemAsync(IntPtr pThis, IntPtr name, IntPtr* operation)
        {
            return Invoke<StorageFolder>(pThis, folder =>
            {
                string path = Path.Combine(folder.m_path, McgMarshal.HStringToString(name));
                *operation = new AsyncOperation(typeof(global::Windows.Foundation.IAsyncOperation<global::Windows.Storage.IStorageItem>), () => Directory.Exists(path) ? new StorageFolder(path) : File.Exists(path) ? new StorageFile(path) : throw new FileNotFoundException("The item does not exist.", path)).Pointer;
            });
        }
    }

    /// <summary>
    /// An IAsyncOperation's slot 8, GetResults: it does the operation's work when the result is taken,
    /// and gives the new object, or the failure, of that work.
    /// </summary>
    internal sealed unsafe class AsyncOperation : NativeObject
    {
        static private readonly IntPtr s_vtable = Vtable(IntPtr.Zero, IntPtr.Zero, (IntPtr)(StringGetter)(&GetResults));
        private readonly Func<NativeObject> m_work;

        public AsyncOperation(Type operationInterface, Func<NativeObject> work)
            : base(null, GCHandleType.Normal, (operationInterface, s_vtable))
        {
            m_work = work;
        }

        [UnmanagedCallersOnly]
        static private int GetResults(IntPtr pThis, IntPtr* results)
        {
            return Invoke<AsyncOperation>(pThis, operation => *results = operation.m_work().Pointer);
        }
    }
}

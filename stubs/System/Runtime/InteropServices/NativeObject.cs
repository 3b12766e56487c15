// Stand-in for the memory of a native COM/Windows Runtime object, shared by the CCWs of the interop
// runtime stand-in and the objects of the Windows Runtime stand-in. Each interface pointer points at
// two words: the interface's vtable and a GCHandle of the object. Slots 0-2 are IUnknown's
// (QueryInterface by the interface type's GUID, AddRef, Release), 4 is GetRuntimeClassName; the
// interface's own methods follow from slot 6.
namespace System.Runtime.InteropServices
{
    public abstract unsafe class NativeObject
    {
        private const int E_NOINTERFACE = unchecked((int)0x80004002);

        private readonly global::System.IntPtr* m_block;
        private readonly global::System.Type[] m_interfaces;
        private readonly string m_runtimeClassName;
        private global::System.Runtime.InteropServices.GCHandle m_handle;
        private int m_refCount = 1;

        /// <summary>
        /// Makes the object with one reference, the caller's. A weak handle lets the object be
        /// collected, and its memory freed, while native references remain.
        /// </summary>
        protected NativeObject(string runtimeClassName, global::System.Runtime.InteropServices.GCHandleType handleType, params (global::System.Type Interface, global::System.IntPtr Vtable)[] interfaces)
        {
            m_runtimeClassName = runtimeClassName;
            m_handle = global::System.Runtime.InteropServices.GCHandle.Alloc(this, handleType);
            m_block = (global::System.IntPtr*)global::System.Runtime.InteropServices.NativeMemory.Alloc((nuint)(interfaces.Length * 2), (nuint)sizeof(global::System.IntPtr));
            m_interfaces = new global::System.Type[interfaces.Length];
            for (int i = 0; i < interfaces.Length; i++)
            {
                m_interfaces[i] = interfaces[i].Interface;
                m_block[2 * i] = interfaces[i].Vtable;
                m_block[2 * i + 1] = global::System.Runtime.InteropServices.GCHandle.ToIntPtr(m_handle);
            }
        }

        ~NativeObject()
        {
            Free();
        }

        /// <summary>The pointer of the first interface.</summary>
        public global::System.IntPtr Pointer
        {
            get { return (global::System.IntPtr)m_block; }
        }

        static public global::System.Runtime.InteropServices.NativeObject FromPointer(global::System.IntPtr pComItf)
        {
            return (global::System.Runtime.InteropServices.NativeObject)global::System.Runtime.InteropServices.GCHandle.FromIntPtr(((global::System.IntPtr*)pComItf)[1]).Target;
        }

        /// <summary>Runs a method of the object behind pThis and gives its failure as an HRESULT.</summary>
        static protected int Invoke<T>(global::System.IntPtr pThis, global::System.Action<T> method) where T : global::System.Runtime.InteropServices.NativeObject
        {
            try
            {
                method((T)FromPointer(pThis));
                return 0;
            }
            catch (global::System.Exception ex)
            {
                return ex.HResult;
            }
        }

        /// <summary>Builds a vtable: the IUnknown and IInspectable slots, then the methods from slot 6 (zero where not filled).</summary>
        static protected global::System.IntPtr Vtable(params global::System.IntPtr[] methods)
        {
            global::System.IntPtr* vtable = (global::System.IntPtr*)global::System.Runtime.InteropServices.NativeMemory.AllocZeroed((nuint)(6 + methods.Length), (nuint)sizeof(global::System.IntPtr));
            vtable[0] = (global::System.IntPtr)(delegate* unmanaged<global::System.IntPtr, global::System.Guid*, global::System.IntPtr*, int>)&QueryInterface;
            vtable[1] = (global::System.IntPtr)(delegate* unmanaged<global::System.IntPtr, uint>)&AddRef;
            vtable[2] = (global::System.IntPtr)(delegate* unmanaged<global::System.IntPtr, uint>)&Release;
            vtable[4] = (global::System.IntPtr)(delegate* unmanaged<global::System.IntPtr, global::System.IntPtr*, int>)&GetRuntimeClassName;
            for (int i = 0; i < methods.Length; i++)
            {
                vtable[6 + i] = methods[i];
            }

            return (global::System.IntPtr)vtable;
        }

        [global::System.Runtime.InteropServices.UnmanagedCallersOnly]
        static private int QueryInterface(global::System.IntPtr pThis, global::System.Guid* iid, global::System.IntPtr* ppv)
        {
            global::System.Runtime.InteropServices.NativeObject obj = FromPointer(pThis);
            for (int i = 0; i < obj.m_interfaces.Length; i++)
            {
                if (obj.m_interfaces[i].GUID == *iid)
                {
                    global::System.Threading.Interlocked.Increment(ref obj.m_refCount);
                    *ppv = (global::System.IntPtr)(obj.m_block + 2 * i);
                    return 0;
                }
            }

            *ppv = global::System.IntPtr.Zero;
            return E_NOINTERFACE;
        }

        [global::System.Runtime.InteropServices.UnmanagedCallersOnly]
        static private uint AddRef(global::System.IntPtr pThis)
        {
            return (uint)global::System.Threading.Interlocked.Increment(ref FromPointer(pThis).m_refCount);
        }

        [global::System.Runtime.InteropServices.UnmanagedCallersOnly]
        static private uint Release(global::System.IntPtr pThis)
        {
            global::System.Runtime.InteropServices.NativeObject obj = FromPointer(pThis);
            int refCount = global::System.Threading.Interlocked.Decrement(ref obj.m_refCount);
            if (refCount == 0)
            {
                obj.Free();
                global::System.GC.SuppressFinalize(obj);
            }

            return (uint)refCount;
        }

        [global::System.Runtime.InteropServices.UnmanagedCallersOnly]
        static private int GetRuntimeClassName(global::System.IntPtr pThis, global::System.IntPtr* className)
        {
            *className = global::System.Runtime.InteropServices.McgMarshal.StringToHString(FromPointer(pThis).m_runtimeClassName);
            return 0;
        }

        private void Free()
        {
            m_handle.Free();
            global::System.Runtime.InteropServices.NativeMemory.Free(m_block);
        }
    }
}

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

        private readonly IntPtr* m_block;
        private readonly Type[] m_interfaces;
        private readonly string m_runtimeClassName;
        private GCHandle m_handle;
        private int m_refCount = 1;

        /// <summary>
        /// Makes the object with one reference, the caller's. A weak handle lets the object be
        /// collected, and its memory freed, while native references remain.
        /// </summary>
        protected NativeObject(string runtimeClassName, GCHandleType handleType, params (Type Interface, IntPtr Vtable)[] interfaces)
        {
            m_runtimeClassName = runtimeClassName;
            m_handle = GCHandle.Alloc(this, handleType);
            m_block = (IntPtr*)NativeMemory.Alloc((nuint)(interfaces.Length * 2), (nuint)sizeof(IntPtr));
            m_interfaces = new Type[interfaces.Length];
            for (int i = 0; i < interfaces.Length; i++)
            {
                m_interfaces[i] = interfaces[i].Interface;
                m_block[2 * i] = interfaces[i].Vtable;
                m_block[2 * i + 1] = GCHandle.ToIntPtr(m_handle);
            }
        }

        ~NativeObject()
        {
            Free();
        }

        /// <summary>The pointer of the first interface.</summary>
        public IntPtr Pointer
        {
            get { return (IntPtr)m_block; }
        }

        static public NativeObject FromPointer(IntPtr pComItf)
        {
            return (NativeObject)GCHandle.FromIntPtr(((IntPtr*)pComItf)[1]).Target;
        }

        /// <summary>Runs a method of the object behind pThis and gives its failure as an HRESULT.</summary>
        static protected int Invoke<T>(IntPtr pThis, Action<T> method) where T : NativeObject
        {
            try
            {
                method((T)FromPointer(pThis));
                return 0;
            }
            catch (Exception ex)
            {
                return ex.HResult;
            }
        }

        /// <summary>Builds a vtable: the IUnknown and IInspectable slots, then the methods from slot 6 (zero where not filled).</summary>
        static protected IntPtr Vtable(params IntPtr[] methods)
        {
            IntPtr* vtable = (IntPtr*)NativeMemory.AllocZeroed((nuint)(6 + methods.Length), (nuint)sizeof(IntPtr));
            vtable[0] = (IntPtr)(delegate* unmanaged<IntPtr, Guid*, IntPtr*, int>)&QueryInterface;
            vtable[1] = (IntPtr)(delegate* unmanaged<IntPtr, uint>)&AddRef;
            vtable[2] = (IntPtr)(delegate* unmanaged<IntPtr, uint>)&Release;
            vtable[4] = (IntPtr)(delegate* unmanaged<IntPtr, IntPtr*, int>)&GetRuntimeClassName;
            for (int i = 0; i < methods.Length; i++)
            {
                vtable[6 + i] = methods[i];
            }

            return (IntPtr)vtable;
        }

        [UnmanagedCallersOnly]
        static private int QueryInterface(IntPtr pThis, Guid* iid, IntPtr* ppv)
        {
            NativeObject obj = FromPointer(pThis);
            for (int i = 0; i < obj.m_interfaces.Length; i++)
            {
                if (obj.m_interfaces[i].GUID == *iid)
                {
                    Threading.Interlocked.Increment(ref obj.m_refCount);
                    *ppv = (IntPtr)(obj.m_block + 2 * i);
                    return 0;
                }
            }

            *ppv = IntPtr.Zero;
            return E_NOINTERFACE;
        }

        [UnmanagedCallersOnly]
        static private uint AddRef(IntPtr pThis)
        {
            return (uint)Threading.Interlocked.Increment(ref FromPointer(pThis).m_refCount);
        }

        [UnmanagedCallersOnly]
        static private uint Release(IntPtr pThis)
        {
            NativeObject obj = FromPointer(pThis);
            int refCount = Threading.Interlocked.Decrement(ref obj.m_refCount);
            if (refCount == 0)
            {
                obj.Free();
                GC.SuppressFinalize(obj);
            }

            return (uint)refCount;
        }

        [UnmanagedCallersOnly]
        static private int GetRuntimeClassName(IntPtr pThis, IntPtr* className)
        {
            *className = McgMarshal.StringToHString(FromPointer(pThis).m_runtimeClassName);
            return 0;
        }

        private void Free()
        {
            m_handle.Free();
            NativeMemory.Free(m_block);
        }
    }
}

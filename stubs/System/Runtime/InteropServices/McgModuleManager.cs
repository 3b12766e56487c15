// Stand-in for McgModuleManager of the .NET Native interop runtime: it finds the native interface of
// an object (QueryInterface on an RCW's native object, or the CCW of a managed map) and turns a native
// pointer back into an object: a string, the managed object behind a CCW, or an RCW of the class that
// the native object names, else of the type asked for.
namespace System.Runtime.InteropServices
{
    static public unsafe class McgModuleManager
    {
        static private readonly global::System.Runtime.CompilerServices.ConditionalWeakTable<object, global::System.Runtime.InteropServices.MapCcw> s_ccws = new global::System.Runtime.CompilerServices.ConditionalWeakTable<object, global::System.Runtime.InteropServices.MapCcw>();

        /// <summary>The interface pointer of obj, borrowed: obj's own reference keeps it alive.</summary>
        static public global::System.IntPtr GetInterface(object obj, global::System.RuntimeTypeHandle interfaceType)
        {
            global::System.Type type = global::System.Type.GetTypeFromHandle(interfaceType);
            if (obj is global::System.__ComObject rcw)
            {
                global::System.IntPtr pComItf;
                global::System.Guid iid = type.GUID;
                int hr = global::System.Runtime.InteropServices.WindowsRuntime.Intrinsics.StdCall__int__((*(global::System.IntPtr**)rcw.m_pComItf)[0], rcw.m_pComItf, (global::System.IntPtr)(&iid), &pComItf);
                if (hr < 0)
                {
                    throw global::System.Runtime.InteropServices.McgMarshal.GetExceptionForHR(hr);
                }

                global::System.Runtime.InteropServices.McgMarshal.ComSafeRelease(pComItf);
                return pComItf;
            }

            return s_ccws.GetValue(obj, target => global::System.Runtime.InteropServices.MapCcw.Create(target, type)).Pointer;
        }

        /// <summary>A native form of obj that the caller owns: an HSTRING for a string, else an interface reference.</summary>
        static public global::System.IntPtr ObjectToComInterface(object obj, global::System.RuntimeTypeHandle interfaceType)
        {
            if (obj == null || obj is string)
            {
                return global::System.Runtime.InteropServices.McgMarshal.StringToHString((string)obj);
            }

            global::System.IntPtr pComItf = GetInterface(obj, interfaceType);
            global::System.Runtime.InteropServices.WindowsRuntime.Intrinsics.StdCall__int__((*(global::System.IntPtr**)pComItf)[1], pComItf);
            return pComItf;
        }

        /// <summary>The object for a native pointer; an RCW takes a reference of its own.</summary>
        static public object ComInterfaceToObject(global::System.IntPtr pComItf, global::System.RuntimeTypeHandle interfaceType)
        {
            global::System.Type type = global::System.Type.GetTypeFromHandle(interfaceType);
            if (type == typeof(string) || pComItf == global::System.IntPtr.Zero)
            {
                return global::System.Runtime.InteropServices.McgMarshal.HStringToString(pComItf);
            }

            if (global::System.Runtime.InteropServices.NativeObject.FromPointer(pComItf) is global::System.Runtime.InteropServices.MapCcw ccw)
            {
                return ccw.Target;
            }

            global::System.IntPtr className;
            global::System.Runtime.InteropServices.WindowsRuntime.Intrinsics.StdCall__int__((*(global::System.IntPtr**)pComItf)[4], pComItf, &className);
            string name = global::System.Runtime.InteropServices.McgMarshal.HStringToString(className);
            global::System.Runtime.InteropServices.McgMarshal.CleanupNative<string>(className);
            global::System.Type rcwType = name == null ? null : typeof(global::System.__ComObject).Assembly.GetType(name);
            if (rcwType == null || !type.IsAssignableFrom(rcwType))
            {
                rcwType = !type.IsInterface ? type
                    : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(global::Windows.Foundation.IAsyncOperation<>) ? typeof(global::Windows.Foundation.AsyncOperation<>).MakeGenericType(type.GetGenericArguments())
                    : typeof(global::System.__ComObject);
            }

            global::System.__ComObject rcw = (global::System.__ComObject)global::System.Activator.CreateInstance(rcwType, true);
            global::System.Runtime.InteropServices.WindowsRuntime.Intrinsics.StdCall__int__((*(global::System.IntPtr**)pComItf)[1], pComItf);
            rcw.m_pComItf = pComItf;
            return rcw;
        }
    }

    /// <summary>
    /// The CCW of a managed IDictionary or IReadOnlyDictionary: a native IMap/IMapView object whose
    /// slots 6-8 (Lookup, get_Size, HasKey) serve both and 10-12 (Insert, Remove, Clear) the IMap.
    /// </summary>
    public abstract unsafe class MapCcw : global::System.Runtime.InteropServices.NativeObject
    {
        static private readonly global::System.IntPtr s_vtable = Vtable(
            (global::System.IntPtr)(delegate* unmanaged<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr*, int>)&Lookup,
            (global::System.IntPtr)(delegate* unmanaged<global::System.IntPtr, uint*, int>)&GetSize,
            (global::System.IntPtr)(delegate* unmanaged<global::System.IntPtr, global::System.IntPtr, byte*, int>)&HasKey,
            global::System.IntPtr.Zero,
            (global::System.IntPtr)(delegate* unmanaged<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, byte*, int>)&Insert,
            (global::System.IntPtr)(delegate* unmanaged<global::System.IntPtr, global::System.IntPtr, int>)&Remove,
            (global::System.IntPtr)(delegate* unmanaged<global::System.IntPtr, int>)&Clear);

        protected MapCcw(global::System.Type interfaceType)
            : base(null, global::System.Runtime.InteropServices.GCHandleType.Weak, (interfaceType, s_vtable))
        {
        }

        public abstract object Target { get; }

        protected abstract global::System.IntPtr LookupValue(global::System.IntPtr key);
        protected abstract uint Size { get; }
        protected abstract bool ContainsKey(global::System.IntPtr key);
        protected abstract bool InsertValue(global::System.IntPtr key, global::System.IntPtr value);
        protected abstract void RemoveKey(global::System.IntPtr key);
        protected abstract void ClearMap();

        static internal global::System.Runtime.InteropServices.MapCcw Create(object target, global::System.Type interfaceType)
        {
            global::System.Type ccwType = typeof(global::System.Runtime.InteropServices.MapCcw<,>).MakeGenericType(interfaceType.GetGenericArguments());
            return (global::System.Runtime.InteropServices.MapCcw)global::System.Activator.CreateInstance(ccwType, target, interfaceType);
        }

        [global::System.Runtime.InteropServices.UnmanagedCallersOnly]
        static private int Lookup(global::System.IntPtr pThis, global::System.IntPtr key, global::System.IntPtr* value)
        {
            return Invoke<global::System.Runtime.InteropServices.MapCcw>(pThis, map => *value = map.LookupValue(key));
        }

        [global::System.Runtime.InteropServices.UnmanagedCallersOnly]
        static private int GetSize(global::System.IntPtr pThis, uint* size)
        {
            return Invoke<global::System.Runtime.InteropServices.MapCcw>(pThis, map => *size = map.Size);
        }

        [global::System.Runtime.InteropServices.UnmanagedCallersOnly]
        static private int HasKey(global::System.IntPtr pThis, global::System.IntPtr key, byte* found)
        {
            return Invoke<global::System.Runtime.InteropServices.MapCcw>(pThis, map => *found = map.ContainsKey(key) ? (byte)1 : (byte)0);
        }

        [global::System.Runtime.InteropServices.UnmanagedCallersOnly]
        static private int Insert(global::System.IntPtr pThis, global::System.IntPtr key, global::System.IntPtr value, byte* replaced)
        {
            return Invoke<global::System.Runtime.InteropServices.MapCcw>(pThis, map => *replaced = map.InsertValue(key, value) ? (byte)1 : (byte)0);
        }

        [global::System.Runtime.InteropServices.UnmanagedCallersOnly]
        static private int Remove(global::System.IntPtr pThis, global::System.IntPtr key)
        {
            return Invoke<global::System.Runtime.InteropServices.MapCcw>(pThis, map => map.RemoveKey(key));
        }

        [global::System.Runtime.InteropServices.UnmanagedCallersOnly]
        static private int Clear(global::System.IntPtr pThis)
        {
            return Invoke<global::System.Runtime.InteropServices.MapCcw>(pThis, map => map.ClearMap());
        }
    }

    internal sealed class MapCcw<TKey, TValue> : global::System.Runtime.InteropServices.MapCcw
    {
        private readonly object m_target;
        private readonly global::System.Collections.Generic.IDictionary<TKey, TValue> m_map;
        private readonly global::System.Collections.Generic.IReadOnlyDictionary<TKey, TValue> m_view;

        public MapCcw(object target, global::System.Type interfaceType)
            : base(interfaceType)
        {
            m_target = target;
            m_map = target as global::System.Collections.Generic.IDictionary<TKey, TValue>;
            m_view = target as global::System.Collections.Generic.IReadOnlyDictionary<TKey, TValue> ?? new global::System.Collections.ObjectModel.ReadOnlyDictionary<TKey, TValue>(m_map);
        }

        public override object Target
        {
            get { return m_target; }
        }

        protected override uint Size
        {
            get { return (uint)m_view.Count; }
        }

        protected override global::System.IntPtr LookupValue(global::System.IntPtr key)
        {
            if (!m_view.TryGetValue(Key(key), out TValue value))
            {
                throw new global::System.Runtime.InteropServices.COMException("The key is not in the map.", global::System.Runtime.InteropServices.ExceptionHelpers.E_BOUNDS);
            }

            return global::System.Runtime.InteropServices.McgModuleManager.ObjectToComInterface(value, typeof(TValue).TypeHandle);
        }

        protected override bool ContainsKey(global::System.IntPtr key)
        {
            return m_view.ContainsKey(Key(key));
        }

        protected override bool InsertValue(global::System.IntPtr key, global::System.IntPtr value)
        {
            TKey managedKey = Key(key);
            bool replaced = m_map.ContainsKey(managedKey);
            m_map[managedKey] = (TValue)global::System.Runtime.InteropServices.McgModuleManager.ComInterfaceToObject(value, typeof(TValue).TypeHandle);
            return replaced;
        }

        protected override void RemoveKey(global::System.IntPtr key)
        {
            if (!m_map.Remove(Key(key)))
            {
                throw new global::System.Runtime.InteropServices.COMException("The key is not in the map.", global::System.Runtime.InteropServices.ExceptionHelpers.E_BOUNDS);
            }
        }

        protected override void ClearMap()
        {
            m_map.Clear();
        }

        private static TKey Key(global::System.IntPtr key)
        {
            return (TKey)global::System.Runtime.InteropServices.McgModuleManager.ComInterfaceToObject(key, typeof(TKey).TypeHandle);
        }
    }
}

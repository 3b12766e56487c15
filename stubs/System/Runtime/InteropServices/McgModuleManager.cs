// Stand-in for McgModuleManager of the .NET Native interop runtime: it finds the native interface of
// an object (QueryInterface on an RCW's native object, or the CCW of a managed map) and turns a native
// pointer back into an object: a string, the managed object behind a CCW, or an RCW of the class that
// the native object names, else of the type asked for.
namespace System.Runtime.InteropServices
{
    static public unsafe class McgModuleManager
    {
        static private readonly Runtime.CompilerServices.ConditionalWeakTable<object, MapCcw> s_ccws = new();

        /// <summary>The interface pointer of obj, borrowed: obj's own reference keeps it alive.</summary>
        static public IntPtr GetInterface(object obj, RuntimeTypeHandle interfaceType)
        {
            Type type = Type.GetTypeFromHandle(interfaceType);
            if (obj is __ComObject rcw)
            {
                IntPtr pComItf;
                Guid iid = type.GUID;
                int hr = WindowsRuntime.Intrinsics.StdCall__int__((*(IntPtr**)rcw.m_pComItf)[0], rcw.m_pComItf, (IntPtr)(&iid), &pComItf);
                if (hr < 0)
                {
                    throw McgMarshal.GetExceptionForHR(hr);
                }

                McgMarshal.ComSafeRelease(pComItf);
                return pComItf;
            }

            return s_ccws.GetValue(obj, target => MapCcw.Create(target, type)).Pointer;
        }

        /// <summary>A native form of obj that the caller owns: an HSTRING for a string, else an interface reference.</summary>
        static public IntPtr ObjectToComInterface(object obj, RuntimeTypeHandle interfaceType)
        {
            if (obj == null || obj is string)
            {
                return McgMarshal.StringToHString((string)obj);
            }

            IntPtr pComItf = GetInterface(obj, interfaceType);
            WindowsRuntime.Intrinsics.StdCall__int__((*(IntPtr**)pComItf)[1], pComItf);
            return pComItf;
        }

        /// <summary>The object for a native pointer; an RCW takes a reference of its own.</summary>
        static public object ComInterfaceToObject(IntPtr pComItf, RuntimeTypeHandle interfaceType)
        {
            Type type = Type.GetTypeFromHandle(interfaceType);
            if (type == typeof(string) || pComItf == IntPtr.Zero)
            {
                return McgMarshal.HStringToString(pComItf);
            }

            if (NativeObject.FromPointer(pComItf) is MapCcw ccw)
            {
                return ccw.Target;
            }

            IntPtr className;
            WindowsRuntime.Intrinsics.StdCall__int__((*(IntPtr**)pComItf)[4], pComItf, &className);
            string name = McgMarshal.HStringToString(className);
            McgMarshal.CleanupNative<string>(className);
            Type rcwType = name == null ? null : typeof(__ComObject).Assembly.GetType(name);
            if (rcwType == null || !type.IsAssignableFrom(rcwType))
            {
                rcwType = !type.IsInterface ? type
                    : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(global::Windows.Foundation.IAsyncOperation<>) ? typeof(global::Windows.Foundation.AsyncOperation<>).MakeGenericType(type.GetGenericArguments())
                    : typeof(__ComObject);
            }

            __ComObject rcw = (__ComObject)Activator.CreateInstance(rcwType, true);
            WindowsRuntime.Intrinsics.StdCall__int__((*(IntPtr**)pComItf)[1], pComItf);
            rcw.m_pComItf = pComItf;
            return rcw;
        }
    }

    /// <summary>
    /// The CCW of a managed IDictionary or IReadOnlyDictionary: a native IMap/IMapView object whose
    /// slots 6-8 (Lookup, get_Size, HasKey) serve both and 10-12 (Insert, Remove, Clear) the IMap.
    /// </summary>
    public abstract unsafe class MapCcw : NativeObject
    {
        static private readonly IntPtr s_vtable = Vtable(
            (IntPtr)(delegate* unmanaged<IntPtr, IntPtr, IntPtr*, int>)&Lookup,
            (IntPtr)(delegate* unmanaged<IntPtr, uint*, int>)&GetSize,
            (IntPtr)(delegate* unmanaged<IntPtr, IntPtr, byte*, int>)&HasKey,
            IntPtr.Zero,
            (IntPtr)(delegate* unmanaged<IntPtr, IntPtr, IntPtr, byte*, int>)&Insert,
            (IntPtr)(delegate* unmanaged<IntPtr, IntPtr, int>)&Remove,
            (IntPtr)(delegate* unmanaged<IntPtr, int>)&Clear);

        protected MapCcw(Type interfaceType)
            : base(null, GCHandleType.Weak, (interfaceType, s_vtable))
        {
        }

        public abstract object Target { get; }

        protected abstract IntPtr LookupValue(IntPtr key);
        protected abstract uint Size { get; }
        protected abstract bool ContainsKey(IntPtr key);
        protected abstract bool InsertValue(IntPtr key, IntPtr value);
        protected abstract void RemoveKey(IntPtr key);
        protected abstract void ClearMap();

        static internal MapCcw Create(object target, Type interfaceType)
        {
            Type ccwType = typeof(MapCcw<,>).MakeGenericType(interfaceType.GetGenericArguments());
            return (MapCcw)Activator.CreateInstance(ccwType, target, interfaceType);
        }

        [UnmanagedCallersOnly]
        static private int Lookup(IntPtr pThis, IntPtr key, IntPtr* value)
        {
            return Invoke<MapCcw>(pThis, map => *value = map.LookupValue(key));
        }

        [UnmanagedCallersOnly]
        static private int GetSize(IntPtr pThis, uint* size)
        {
            return Invoke<MapCcw>(pThis, map => *size = map.Size);
        }

        [UnmanagedCallersOnly]
        static private int HasKey(IntPtr pThis, IntPtr key, byte* found)
        {
            return Invoke<MapCcw>(pThis, map => *found = map.ContainsKey(key) ? (byte)1 : (byte)0);
        }

        [UnmanagedCallersOnly]
        static private int Insert(IntPtr pThis, IntPtr key, IntPtr value, byte* replaced)
        {
            return Invoke<MapCcw>(pThis, map => *replaced = map.InsertValue(key, value) ? (byte)1 : (byte)0);
        }

        [UnmanagedCallersOnly]
        static private int Remove(IntPtr pThis, IntPtr key)
        {
            return Invoke<MapCcw>(pThis, map => map.RemoveKey(key));
        }

        [UnmanagedCallersOnly]
        static private int Clear(IntPtr pThis)
        {
            return Invoke<MapCcw>(pThis, map => map.ClearMap());
        }
    }

    internal sealed class MapCcw<TKey, TValue> : MapCcw
    {
        private readonly object m_target;
        private readonly Collections.Generic.IDictionary<TKey, TValue> m_map;
        private readonly Collections.Generic.IReadOnlyDictionary<TKey, TValue> m_view;

        public MapCcw(object target, Type interfaceType)
            : base(interfaceType)
        {
            m_target = target;
            m_map = target as Collections.Generic.IDictionary<TKey, TValue>;
            m_view = target as Collections.Generic.IReadOnlyDictionary<TKey, TValue> ?? new Collections.ObjectModel.ReadOnlyDictionary<TKey, TValue>(m_map);
        }

        public override object Target
        {
            get { return m_target; }
        }

        protected override uint Size
        {
            get { return (uint)m_view.Count; }
        }

        protected override IntPtr LookupValue(IntPtr key)
        {
            if (!m_view.TryGetValue(Key(key), out TValue value))
            {
                throw new COMException("The key is not in the map.", ExceptionHelpers.E_BOUNDS);
            }

            return McgModuleManager.ObjectToComInterface(value, typeof(TValue).TypeHandle);
        }

        protected override bool ContainsKey(IntPtr key)
        {
            return m_view.ContainsKey(Key(key));
        }

        protected override bool InsertValue(IntPtr key, IntPtr value)
        {
            TKey managedKey = Key(key);
            bool replaced = m_map.ContainsKey(managedKey);
            m_map[managedKey] = (TValue)McgModuleManager.ComInterfaceToObject(value, typeof(TValue).TypeHandle);
            return replaced;
        }

        protected override void RemoveKey(IntPtr key)
        {
            if (!m_map.Remove(Key(key)))
            {
                throw new COMException("The key is not in the map.", ExceptionHelpers.E_BOUNDS);
            }
        }

        protected override void ClearMap()
        {
            m_map.Clear();
        }

        private static TKey Key(IntPtr key)
        {
            return (TKey)McgModuleManager.ComInterfaceToObject(key, typeof(TKey).TypeHandle);
        }
    }
}

// Stand-in for the Windows Runtime's activation (RoGetActivationFactory): gives a runtime class's
// statics or factory object, by the class's name, as an RCW; and the StorageFolder of a directory, as
// StorageFolder.GetFolderFromPathAsync gives it; and the factory object whose slot 6 makes an object
// from a string. The objects are the Windows Runtime stand-in's own, in this folder.
namespace WinRT
{
    using System;
    using System.Globalization;
    using System.Runtime.InteropServices;

    static public class Activation
    {
        private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        static public __ComObject GetActivationFactory(string activatableClassId)
        {
            NativeObject factory = activatableClassId switch
            {
                "Windows.Globalization.CalendarIdentifiers" => new CalendarIdentifiersStatics(),
                "Windows.Globalization.Language" => new Factory(typeof(global::Windows.Globalization.ILanguageFactory), tag => new DisplayNamed("Windows.Globalization.Language", typeof(global::Windows.Globalization.ILanguage), DisplayNamed.s_languageVtable, CultureInfo.GetCultureInfo(tag).DisplayName)),
                "Windows.Globalization.GeographicRegion" => new Factory(typeof(global::Windows.Globalization.IGeographicRegionFactory), code => new DisplayNamed("Windows.Globalization.GeographicRegion", typeof(global::Windows.Globalization.IGeographicRegion), DisplayNamed.s_geographicRegionVtable, new RegionInfo(code).DisplayName)),
                "Windows.Security.Cryptography.CryptographicBuffer" => new CryptographicBufferStatics(),
                "Windows.Security.Cryptography.Core.HashAlgorithmNames" => new HashAlgorithmNamesStatics(),
                "Windows.Security.Cryptography.Core.HashAlgorithmProvider" => new Factory(typeof(global::Windows.Security.Cryptography.Core.IHashAlgorithmProviderStatics), algorithm => new HashAlgorithmProvider(algorithm)),
                _ => throw new COMException("The class is not registered: " + activatableClassId, REGDB_E_CLASSNOTREG),
            };

            return global::McgInterop.ForwardComSharedStubs.ToObject<__ComObject>(factory.Pointer);
        }

        static public global::Windows.Storage.StorageFolder GetFolderFromPath(string path)
        {
            return global::McgInterop.ForwardComSharedStubs.ToObject<global::Windows.Storage.StorageFolder>(new StorageFolder(path).Pointer);
        }
    }

    /// <summary>
    /// A factory or statics object whose slot 6 (CreateLanguage, CreateGeographicRegion, OpenAlgorithm)
    /// makes a new object from a string.
    /// </summary>
    internal sealed unsafe class Factory : NativeObject
    {
        static private readonly IntPtr s_vtable = Vtable((IntPtr)(delegate* unmanaged<IntPtr, IntPtr, IntPtr*, int>)(&Create));
        private readonly Func<string, NativeObject> m_create;

        public Factory(Type interfaceType, Func<string, NativeObject> create)
            : base(null, GCHandleType.Normal, (interfaceType, s_vtable))
        {
            m_create = create;
        }

        [UnmanagedCallersOnly]
        static private int Create(IntPtr pThis, IntPtr argument, IntPtr* created)
        {
            return Invoke<Factory>(pThis, factory => *created = factory.m_create(McgMarshal.HStringToString(argument)).Pointer);
        }
    }
}

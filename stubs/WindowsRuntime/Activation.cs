// Stand-in for the Windows Runtime's activation (RoGetActivationFactory): gives a runtime class's
// statics or factory object, by the class's name, as an RCW; and the StorageFolder of a directory, as
// StorageFolder.GetFolderFromPathAsync gives it. The objects are the Windows Runtime stand-in's own,
// in this folder.
namespace WinRT
{
    using System;
    using System.Runtime.InteropServices;

    static public class Activation
    {
        private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        static public __ComObject GetActivationFactory(string activatableClassId)
        {
            NativeObject factory;
            switch (activatableClassId)
            {
                case "Windows.Globalization.CalendarIdentifiers":
                    factory = new CalendarIdentifiersStatics();
                    break;
                case "Windows.Globalization.Language":
                    factory = new LanguageFactory();
                    break;
                case "Windows.Globalization.GeographicRegion":
                    factory = new GeographicRegionFactory();
                    break;
                case "Windows.Security.Cryptography.CryptographicBuffer":
                    factory = new CryptographicBufferStatics();
                    break;
                case "Windows.Security.Cryptography.Core.HashAlgorithmNames":
                    factory = new HashAlgorithmNamesStatics();
                    break;
                case "Windows.Security.Cryptography.Core.HashAlgorithmProvider":
                    factory = new HashAlgorithmProviderStatics();
                    break;
                default:
                    throw new COMException("The class is not registered: " + activatableClassId, REGDB_E_CLASSNOTREG);
            }

            return global::McgInterop.ForwardComSharedStubs.ToObject<__ComObject>(factory.Pointer);
        }

        static public global::Windows.Storage.StorageFolder GetFolderFromPath(string path)
        {
            return global::McgInterop.ForwardComSharedStubs.ToObject<global::Windows.Storage.StorageFolder>(new StorageFolder(path).Pointer);
        }
    }
}

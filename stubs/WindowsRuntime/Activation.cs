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
            NativeObject factory = activatableClassId switch
            {
                "Windows.Globalization.CalendarIdentifiers" => new CalendarIdentifiersStatics(),
                "Windows.Globalization.Language" => new LanguageFactory(),
                "Windows.Globalization.GeographicRegion" => new GeographicRegionFactory(),
                "Windows.Security.Cryptography.CryptographicBuffer" => new CryptographicBufferStatics(),
                "Windows.Security.Cryptography.Core.HashAlgorithmNames" => new HashAlgorithmNamesStatics(),
                "Windows.Security.Cryptography.Core.HashAlgorithmProvider" => new HashAlgorithmProviderStatics(),
                _ => throw new COMException("The class is not registered: " + activatableClassId, REGDB_E_CLASSNOTREG),
            };

            return global::McgInterop.ForwardComSharedStubs.ToObject<__ComObject>(factory.Pointer);
        }

        static public global::Windows.Storage.StorageFolder GetFolderFromPath(string path)
        {
            return global::McgInterop.ForwardComSharedStubs.ToObject<global::Windows.Storage.StorageFolder>(new StorageFolder(path).Pointer);
        }
    }
}

// The library's example: it plays the app's part, gets the stand-in Windows Runtime's objects and
// calls each job once, printing one result a line.
// Arguments: languageTag regionCode text directory fileName itemName key=value...
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Text;
using Windows.Globalization;
using Windows.Security.Cryptography;
using Windows.Security.Cryptography.Core;
using Windows.Storage;
using Windows.Storage.Streams;
using Activation = WinRT.Activation;

static class Program
{
    /// <summary>
    /// Runs the jobs in order and prints one result per line. The first exception stops the rest,
    /// is printed as its type and message, and gives exit code 1. At least seven arguments are
    /// needed because the lookup reads args[6] directly; fewer throw IndexOutOfRangeException,
    /// which also ends in the catch.
    /// </summary>
    static int Main(string[] args)
    {
        try
        {
            // The getters run on the activation factory itself, so no instance is created.
            __ComObject calendars = Activation.GetActivationFactory("Windows.Globalization.CalendarIdentifiers");
            Console.WriteLine(ICalendarIdentifiersStatics__Impl.StubClass.get_Gregorian(calendars));
            Console.WriteLine(ICalendarIdentifiersStatics__Impl.StubClass.get_Hijri(calendars));
            Console.WriteLine(ICalendarIdentifiersStatics__Impl.StubClass.get_Japanese(calendars));

            // CreateLanguage hands back a raw pointer that Program owns; Own wraps it in an RCW
            // and drops that raw reference before DisplayName is read.
            IntPtr language = ILanguageFactory__Impl.StubClass.CreateLanguage(Activation.GetActivationFactory("Windows.Globalization.Language"), args[0]);
            Console.WriteLine(ILanguage__Impl.StubClass.get_DisplayName(Own<ILanguage>(language)));
            IntPtr region = IGeographicRegionFactory__Impl.StubClass.CreateGeographicRegion(Activation.GetActivationFactory("Windows.Globalization.GeographicRegion"), args[1]);
            Console.WriteLine(IGeographicRegion__Impl.StubClass.get_DisplayName(Own<IGeographicRegion>(region)));

            __ComObject cryptographicBuffer = Activation.GetActivationFactory("Windows.Security.Cryptography.CryptographicBuffer");
            string sha1 = IHashAlgorithmNamesStatics__Impl.StubClass.get_Sha1(Activation.GetActivationFactory("Windows.Security.Cryptography.Core.HashAlgorithmNames"));
            HashAlgorithmProvider provider = IHashAlgorithmProviderStatics__Impl.StubClass.OpenAlgorithm(Activation.GetActivationFactory("Windows.Security.Cryptography.Core.HashAlgorithmProvider"), sha1);
            IBuffer text = ICryptographicBufferStatics__Impl.StubClass.CreateFromByteArray(cryptographicBuffer, Encoding.UTF8.GetBytes(args[2]));
            ICryptographicBufferStatics__Impl.StubClass.CopyToByteArray(cryptographicBuffer, IHashAlgorithmProvider__Impl.StubClass.HashData(provider, text), out byte[] hash);
            // Each hash byte becomes two lowercase hex digits, so a 20-byte SHA-1 digest prints as
            // 40 characters.
            Console.WriteLine(Convert.ToHexStringLower(hash));
            // Copies the same input buffer back out, so this line and the next two show the data
            // that was hashed.
            ICryptographicBufferStatics__Impl.StubClass.CopyToByteArray(cryptographicBuffer, text, out byte[] bytes);
            Console.WriteLine(Encoding.UTF8.GetString(bytes));
            Console.WriteLine(text.Length);

            StorageFolder folder = Activation.GetFolderFromPath(args[3]);
            Console.WriteLine(IStorageFolder__Impl.StubClass.GetFileAsync(folder, args[4]).GetResults().Path);
            IStorageItem item = IStorageFolder__Impl.StubClass.GetItemAsync(folder, args[5]).GetResults();
            // Any item that is not a StorageFile is cast to StorageFolder, so any other kind of
            // item throws InvalidCastException into the catch.
            Console.WriteLine(item is StorageFile file ? file.Path : ((StorageFolder)item).Path);

            var map = new Dictionary<string, string>();
            foreach (string pair in args[6..])
            {
                // The split stops at the first '=': "a=b=c" gives key "a" and value "b=c". A pair
                // with no '=' has no keyValue[1] and throws IndexOutOfRangeException.
                string[] keyValue = pair.Split('=', 2);
                IMapSharedReferenceTypesStubClass.Insert(map, keyValue[0], keyValue[1]);
            }

            // Looks up the first pair's key, taken as the text before its first '=' just as in the
            // loop.
            Console.WriteLine(IMapSharedReferenceTypesStubClass.Lookup(map, args[6].Split('=')[0]));
            Console.WriteLine(IMapViewSharedReferenceTypesRCWAdapter.Count_Get(map));
            return 0;
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.GetType().FullName + ": " + ex.Message);
            return 1;
        }
    }

    /// <summary>Takes a raw pointer that this code owns as an RCW, and drops the raw reference.</summary>
    static __ComObject Own<TItf>(IntPtr pComItf)
    {
        try
        {
            // The RCW takes a reference of its own, so the release in finally leaves it holding
            // exactly one. That release also runs when the conversion throws, so the caller's raw
            // reference is dropped either way.
            return (__ComObject)McgModuleManager.ComInterfaceToObject(pComItf, typeof(TItf).TypeHandle);
        }
        finally
        {
            McgMarshal.ComSafeRelease(pComItf);
        }
    }
}

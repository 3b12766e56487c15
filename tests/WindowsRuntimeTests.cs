/*
 * Drives the Windows Runtime stubs for globalization, hashing and buffers against objects made
 * through WinRT.Activation, comparing each answer with the matching .NET API. One
 * CryptographicBuffer statics object is activated once and shared by every test for making buffers
 * and reading their bytes. Factory methods that return raw interface pointers go through Wrap,
 * which turns them into RCWs before their getters are called.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Windows.Globalization;
using Windows.Security.Cryptography;
using Windows.Security.Cryptography.Core;
using Windows.Storage.Streams;
using Activation = WinRT.Activation;
using Xunit;

namespace McgInterop.Tests
{
    public class WindowsRuntimeTests
    {
        /// <summary>
        /// Because the field is static, activation happens once for the class and every test reuses
        /// the same RCW.
        /// </summary>
        private static readonly __ComObject CryptographicBuffer = Activation.GetActivationFactory("Windows.Security.Cryptography.CryptographicBuffer");

        /// <summary>Takes a raw pointer that the caller owns as an RCW, as the app does.</summary>
        private static __ComObject Wrap<TItf>(IntPtr pComItf)
        {
            // The caller owns the pointer, so it is released in finally whether or not
            // ComInterfaceToObject succeeds.
            try
            {
                return (__ComObject)McgModuleManager.ComInterfaceToObject(pComItf, typeof(TItf).TypeHandle);
            }
            finally
            {
                McgMarshal.ComSafeRelease(pComItf);
            }
        }

        private static byte[] Bytes(IBuffer buffer)
        {
            // CopyToByteArray copies only the buffer's current Length, which the test that
            // shortens Length relies on.
            ICryptographicBufferStatics__Impl.StubClass.CopyToByteArray(CryptographicBuffer, buffer, out byte[] bytes);
            return bytes;
        }

        [Fact]
        public void CalendarIdentifiersNameTheCalendars()
        {
            __ComObject statics = Activation.GetActivationFactory("Windows.Globalization.CalendarIdentifiers");

            Assert.Equal("GregorianCalendar", ICalendarIdentifiersStatics__Impl.StubClass.get_Gregorian(statics));
            Assert.Equal("HijriCalendar", ICalendarIdentifiersStatics__Impl.StubClass.get_Hijri(statics));
            Assert.Equal("JapaneseCalendar", ICalendarIdentifiersStatics__Impl.StubClass.get_Japanese(statics));
        }

        [Fact]
        public void LanguageDisplayNameComesFromCultureInfo()
        {
            __ComObject factory = Activation.GetActivationFactory("Windows.Globalization.Language");

            __ComObject french = Wrap<ILanguage>(ILanguageFactory__Impl.StubClass.CreateLanguage(factory, "fr-FR"));
            __ComObject japanese = Wrap<ILanguage>(ILanguageFactory__Impl.StubClass.CreateLanguage(factory, "ja-JP"));

            Assert.Equal("French (France)", ILanguage__Impl.StubClass.get_DisplayName(french));
            // Japanese is compared with CultureInfo's own DisplayName rather than a literal, so
            // the test does not depend on how that name is spelled.
            Assert.Equal(CultureInfo.GetCultureInfo("ja-JP").DisplayName, ILanguage__Impl.StubClass.get_DisplayName(japanese));
        }

        [Fact]
        public void GeographicRegionDisplayNameComesFromRegionInfo()
        {
            __ComObject factory = Activation.GetActivationFactory("Windows.Globalization.GeographicRegion");

            __ComObject france = Wrap<IGeographicRegion>(IGeographicRegionFactory__Impl.StubClass.CreateGeographicRegion(factory, "FR"));
            __ComObject japan = Wrap<IGeographicRegion>(IGeographicRegionFactory__Impl.StubClass.CreateGeographicRegion(factory, "JP"));

            Assert.Equal(new RegionInfo("FR").DisplayName, IGeographicRegion__Impl.StubClass.get_DisplayName(france));
            Assert.Equal(new RegionInfo("JP").DisplayName, IGeographicRegion__Impl.StubClass.get_DisplayName(japan));
        }

        [Fact]
        public void HashDataGivesTheSha1OfTheBufferBytes()
        {
            byte[] bytes = Encoding.UTF8.GetBytes("abc");
            string sha1 = IHashAlgorithmNamesStatics__Impl.StubClass.get_Sha1(Activation.GetActivationFactory("Windows.Security.Cryptography.Core.HashAlgorithmNames"));
            // The algorithm name is read from the HashAlgorithmNames statics and passed to
            // OpenAlgorithm, so the two must agree on "SHA1".
            HashAlgorithmProvider provider = IHashAlgorithmProviderStatics__Impl.StubClass.OpenAlgorithm(Activation.GetActivationFactory("Windows.Security.Cryptography.Core.HashAlgorithmProvider"), sha1);

            IBuffer hash = IHashAlgorithmProvider__Impl.StubClass.HashData(provider, ICryptographicBufferStatics__Impl.StubClass.CreateFromByteArray(CryptographicBuffer, bytes));

            Assert.Equal("SHA1", sha1);
            // A SHA-1 digest is 20 bytes long. Its content is checked against .NET's SHA1.HashData
            // over the same bytes.
            Assert.Equal(20u, hash.Length);
            Assert.Equal(SHA1.HashData(bytes), Bytes(hash));
        }

        [Fact]
        public void CryptographicBufferRoundTripsBytes()
        {
            byte[] bytes = { 1, 2, 3, 250 };

            IBuffer buffer = ICryptographicBufferStatics__Impl.StubClass.CreateFromByteArray(CryptographicBuffer, bytes);
            // A null array gives an empty buffer rather than an error.
            IBuffer empty = ICryptographicBufferStatics__Impl.StubClass.CreateFromByteArray(CryptographicBuffer, null);

            Assert.Equal(4u, buffer.Length);
            Assert.Equal(bytes, Bytes(buffer));
            Assert.Equal(0u, empty.Length);
        }

        [Fact]
        public void BufferLengthShortensWhatIsCopied()
        {
            IBuffer buffer = ICryptographicBufferStatics__Impl.StubClass.CreateFromByteArray(CryptographicBuffer, new byte[] { 1, 2, 3, 4 });

            // Length is set once through the stub and once through the IBuffer property. Capacity
            // stays 4 both times, and Bytes then yields only the first two bytes.
            IBuffer__Impl.StubClass.put_Length((__ComObject)buffer, 3);
            Assert.Equal(4u, IBuffer__Impl.StubClass.get_Capacity((__ComObject)buffer));
            Assert.Equal(3u, IBuffer__Impl.StubClass.get_Length((__ComObject)buffer));
            buffer.Length = 2;
            Assert.Equal(4u, buffer.Capacity);
            Assert.Equal(new byte[] { 1, 2 }, Bytes(buffer));
        }

        [Fact]
        public void MalformedInputFailsWithArgumentException()
        {
            IBuffer buffer = ICryptographicBufferStatics__Impl.StubClass.CreateFromByteArray(CryptographicBuffer, new byte[] { 1, 2 });

            // Assert.Throws checks the exact type, so each bad tag, region code and algorithm name
            // must surface as a plain ArgumentException, not a subclass.
            Assert.Throws<ArgumentException>(() => ILanguageFactory__Impl.StubClass.CreateLanguage(Activation.GetActivationFactory("Windows.Globalization.Language"), "not a tag!"));
            Assert.Throws<ArgumentException>(() => IGeographicRegionFactory__Impl.StubClass.CreateGeographicRegion(Activation.GetActivationFactory("Windows.Globalization.GeographicRegion"), "QQ"));
            Assert.Throws<ArgumentException>(() => IHashAlgorithmProviderStatics__Impl.StubClass.OpenAlgorithm(Activation.GetActivationFactory("Windows.Security.Cryptography.Core.HashAlgorithmProvider"), "NO-SUCH-HASH"));
            // Length 3 exceeds the capacity of 2, so both setters fail and the length stays 2.
            Assert.Throws<ArgumentException>(() => IBuffer__Impl.StubClass.put_Length((__ComObject)buffer, 3));
            Assert.Throws<ArgumentException>(() => buffer.Length = 3);
            Assert.Equal(2u, buffer.Length);
        }
    }
}

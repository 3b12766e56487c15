/*
 * Exercises the IMap stubs, the IMapView adapter and the read-only key and value views over plain
 * Dictionary instances. The stubs and adapter reach the dictionary through IDictionary or
 * IReadOnlyDictionary, so every answer can be checked against state the test set up directly. The
 * stubs' failures are checked by HResult. The adapter's and views' failures are checked by
 * exception type, and the views' also by message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.WindowsRuntime;
using Mcg.System;
using Xunit;

namespace McgInterop.Tests
{
    public class MapTests
    {
        /// <summary>
        /// This is the HResult the map stubs must carry when a key is missing. The unchecked cast
        /// keeps the high bit, so the value is a negative int, which is how Exception.HResult holds
        /// it.
        /// </summary>
        private const int E_BOUNDS = unchecked((int)0x8000000B);

        [Fact]
        public void MapStubsReachTheDictionaryThroughTheIMapSlots()
        {
            var dictionary = new Dictionary<string, string>();
            IDictionary<string, string> map = dictionary;

            // Insert answers whether an existing value was replaced. It gives false for the new
            // key "a", true when "a" is set again to "2", and false for the new key "b", so Size
            // ends at 2.
            Assert.False(IMapSharedReferenceTypesStubClass.Insert(map, "a", "1"));
            Assert.True(IMapSharedReferenceTypesStubClass.Insert(map, "a", "2"));
            Assert.False(IMapSharedReferenceTypesStubClass.Insert(map, "b", "3"));
            Assert.Equal("2", IMapSharedReferenceTypesStubClass.Lookup(map, "a"));
            Assert.Equal(2u, IMapSharedReferenceTypesStubClass.get_Size(map));
            Assert.True(IMapSharedReferenceTypesStubClass.HasKey(map, "b"));
            Assert.False(IMapSharedReferenceTypesStubClass.HasKey(map, "c"));

            // Remove acts on the same dictionary instance, so the result is checked on dictionary
            // itself rather than on map.
            IMapSharedReferenceTypesStubClass.Remove(map, "a");
            Assert.Equal(new[] { "b" }, dictionary.Keys);
            IMapSharedReferenceTypesStubClass.Clear(map);
            Assert.Empty(dictionary);
        }

        [Fact]
        public void MapStubsFailWithEBoundsForAMissingKey()
        {
            IDictionary<string, string> map = new Dictionary<string, string> { ["a"] = "1" };

            // ThrowsAny accepts whatever exception type the stub raises; only its HResult is
            // fixed.
            Assert.Equal(E_BOUNDS, Assert.ThrowsAny<Exception>(() => IMapSharedReferenceTypesStubClass.Lookup(map, "x")).HResult);
            Assert.Equal(E_BOUNDS, Assert.ThrowsAny<Exception>(() => IMapSharedReferenceTypesStubClass.Remove(map, "x")).HResult);
            // The failed Remove must leave the single entry in place.
            Assert.Single(map);
        }

        [Fact]
        public void MapViewAdapterGivesTheDictionarysAnswers()
        {
            IReadOnlyDictionary<string, string> view = new Dictionary<string, string> { ["a"] = "1", ["b"] = "2" };

            Assert.Equal(2, IMapViewSharedReferenceTypesRCWAdapter.Count_Get(view));
            Assert.Equal("2", IMapViewSharedReferenceTypesRCWAdapter.Indexer_Get(view, "b"));
            Assert.True(IMapViewSharedReferenceTypesRCWAdapter.ContainsKey(view, "a"));
            Assert.False(IMapViewSharedReferenceTypesRCWAdapter.ContainsKey(view, "c"));
            Assert.True(IMapViewSharedReferenceTypesRCWAdapter.TryGetValue(view, "a", out string value));
            Assert.Equal("1", value);
            // Keys and Values are compared as ordered sequences, so they must follow the
            // dictionary's own enumeration order.
            Assert.Equal(new[] { "a", "b" }, IMapViewSharedReferenceTypesRCWAdapter.Keys(view));
            Assert.Equal(new[] { "1", "2" }, IMapViewSharedReferenceTypesRCWAdapter.Values(view));
        }

        [Fact]
        public void MapViewAdapterHandlesMissingAndNullKeys()
        {
            IReadOnlyDictionary<string, string> view = new Dictionary<string, string> { ["a"] = "1" };

            // A missing key throws KeyNotFoundException from the indexer, but TryGetValue only
            // returns false and sets its out value to null. A null key throws
            // ArgumentNullException from all three methods.
            Assert.Throws<KeyNotFoundException>(() => IMapViewSharedReferenceTypesRCWAdapter.Indexer_Get(view, "x"));
            Assert.False(IMapViewSharedReferenceTypesRCWAdapter.TryGetValue(view, "x", out string value));
            Assert.Null(value);
            Assert.Throws<ArgumentNullException>(() => IMapViewSharedReferenceTypesRCWAdapter.Indexer_Get(view, null));
            Assert.Throws<ArgumentNullException>(() => IMapViewSharedReferenceTypesRCWAdapter.ContainsKey(view, null));
            Assert.Throws<ArgumentNullException>(() => IMapViewSharedReferenceTypesRCWAdapter.TryGetValue(view, null, out value));
        }

        [Fact]
        public void KeyAndValueViewsGiveTheDictionarysKeysAndValues()
        {
            var dictionary = new Dictionary<string, string> { ["a"] = "1", ["b"] = "2" };
            var keys = new DictionaryKeyCollection<string, string>(dictionary);
            var values = new DictionaryValueCollection<string, string>(dictionary);

            Assert.Equal(2, keys.Count);
            Assert.Equal(2, values.Count);
            Assert.True(keys.Contains("b"));
            Assert.False(keys.Contains("2"));
            Assert.True(values.Contains("2"));
            Assert.False(values.Contains("b"));
            Assert.Equal(new[] { "a", "b" }, keys.ToList());
            Assert.Equal(new[] { "1", "2" }, values.ToList());

            var keyArray = new string[3];
            var valueArray = new string[3];
            // Copying at index 1 into a three-slot array leaves slot 0 untouched, so it stays
            // null.
            keys.CopyTo(keyArray, 1);
            values.CopyTo(valueArray, 1);
            Assert.Equal(new[] { null, "a", "b" }, keyArray);
            Assert.Equal(new[] { null, "1", "2" }, valueArray);
        }

        [Fact]
        public void KeyAndValueViewsRejectBadCopiesAndChanges()
        {
            var dictionary = new Dictionary<string, string> { ["a"] = "1", ["b"] = "2" };
            ICollection<string> keys = new DictionaryKeyCollection<string, string>(dictionary);
            ICollection<string> values = new DictionaryValueCollection<string, string>(dictionary);

            foreach (ICollection<string> view in new[] { keys, values })
            {
                Assert.Throws<ArgumentNullException>(() => view.CopyTo(null, 0));
                Assert.Throws<ArgumentOutOfRangeException>(() => view.CopyTo(new string[2], -1));
                // Two items cannot fit from index 1 of a two-slot array. Assert.Throws checks the
                // exact type, so this must be a plain ArgumentException, not the
                // ArgumentOutOfRangeException expected for index -1.
                Assert.Throws<ArgumentException>(() => view.CopyTo(new string[2], 1));
            }

            // The key and value views use separate resource strings. Each mutator must throw
            // NotSupportedException with its own view's message and leave the dictionary's two
            // entries in place.
            string keyMessage = SR.GetString(SR.Excep_KeyCollectionSet);
            string valueMessage = SR.GetString(SR.Excep_ValueCollectionSet);
            Assert.NotEqual(keyMessage, valueMessage);
            Assert.Equal(keyMessage, Assert.Throws<NotSupportedException>(() => keys.Add("c")).Message);
            Assert.Equal(keyMessage, Assert.Throws<NotSupportedException>(() => keys.Remove("a")).Message);
            Assert.Equal(keyMessage, Assert.Throws<NotSupportedException>(() => keys.Clear()).Message);
            Assert.Equal(valueMessage, Assert.Throws<NotSupportedException>(() => values.Add("3")).Message);
            Assert.Equal(valueMessage, Assert.Throws<NotSupportedException>(() => values.Remove("1")).Message);
            Assert.Equal(valueMessage, Assert.Throws<NotSupportedException>(() => values.Clear()).Message);
            Assert.Equal(2, dictionary.Count);
        }
    }
}

/*
 * Fetches the display name of a geographic region through slot 10 of its COM interface, using the
 * shared string-returning helper.
 */
namespace Windows.Globalization
{
    using System.Runtime.CompilerServices;
    using static global::McgInterop.ForwardComSharedStubs;

    static public class IGeographicRegion__Impl
    {
        static public class StubClass
        {
            [McgGeneratedMarshallingCode]
            static public System.String get_DisplayName(System.__ComObject __this)
            {
                // The getters in slots 6 to 9 are not wrapped here.
                return Func_string__<global::Windows.Globalization.IGeographicRegion>(__this, Vtbl.idx_get_DisplayName);
            }
        }
        [DependencyReductionConditionallyDependentAttribute(typeof(global::Windows.Globalization.IGeographicRegion))]
        public struct Vtbl
        {
            /// <summary>
            /// Must stay 10 to match the native layout. Counting only the stubs written here would
            /// give 6, which would call the wrong getter.
            /// </summary>
            internal const int idx_get_DisplayName = 10;
        }
    }
}

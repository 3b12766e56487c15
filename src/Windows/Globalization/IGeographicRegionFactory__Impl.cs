/*
 * Creates a geographic region from a region code by invoking vtable slot 6 of a factory COM
 * object. It passes the string and gets back a raw interface pointer rather than a wrapped managed
 * object.
 */
namespace Windows.Globalization
{
    using System.Runtime.CompilerServices;
    using static global::McgInterop.ForwardComSharedStubs;

    static public class IGeographicRegionFactory__Impl
    {
        static public class StubClass
        {
            [McgGeneratedMarshallingCode]
            static public System.IntPtr CreateGeographicRegion(System.__ComObject __this, System.String geographicRegionCode)
            {
                // The call returns a raw interface pointer, which the caller then owns.
                return Func_string__IntPtr__<global::Windows.Globalization.IGeographicRegionFactory>(__this, geographicRegionCode, Vtbl.idx_CreateGeographicRegion);
            }
        }
        [DependencyReductionConditionallyDependentAttribute(typeof(global::Windows.Globalization.IGeographicRegionFactory))]
        public struct Vtbl
        {
            /// <summary>
            /// The language factory in this document also uses slot 6, because indices count within
            /// each interface, not across all of them.
            /// </summary>
            internal const int idx_CreateGeographicRegion = 6;
        }
    }
}

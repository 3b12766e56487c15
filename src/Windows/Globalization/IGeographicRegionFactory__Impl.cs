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
                // Slot 6 must match idx_CreateGeographicRegion. The call returns a raw interface
                // pointer, which the caller then owns.
                return Func_string__IntPtr__<global::Windows.Globalization.IGeographicRegionFactory>(__this, geographicRegionCode, 6);
            }
        }
        [DependencyReductionConditionallyDependentAttribute(typeof(global::Windows.Globalization.IGeographicRegionFactory))]
        public struct Vtbl
        {
            internal const int idx_CreateGeographicRegion = 6;
        }
    }
}

/*
 * Reads three calendar identifier strings from a COM object by calling fixed slots of its
 * interface vtable. Each stub passes the object and a Vtbl index to a shared string-returning
 * helper. The stubs keep no state and can be called in any order.
 */
namespace Windows.Globalization
{
    using System.Runtime.CompilerServices;
    using static global::McgInterop.ForwardComSharedStubs;

    static public class ICalendarIdentifiersStatics__Impl
    {
        static public class StubClass
        {
            [McgGeneratedMarshallingCode]
            static public System.String get_Gregorian(System.__ComObject __this)
            {
                return Func_string__<global::Windows.Globalization.ICalendarIdentifiersStatics>(__this, Vtbl.idx_get_Gregorian);
            }
            [McgGeneratedMarshallingCode]
            static public System.String get_Hijri(System.__ComObject __this)
            {
                return Func_string__<global::Windows.Globalization.ICalendarIdentifiersStatics>(__this, Vtbl.idx_get_Hijri);
            }
            [McgGeneratedMarshallingCode]
            static public System.String get_Japanese(System.__ComObject __this)
            {
                return Func_string__<global::Windows.Globalization.ICalendarIdentifiersStatics>(__this, Vtbl.idx_get_Japanese);
            }
        }
        [DependencyReductionConditionallyDependentAttribute(typeof(global::Windows.Globalization.ICalendarIdentifiersStatics))]
        public struct Vtbl
        {
            /// <summary>
            /// Each value must equal the getter's position in the native vtable. A wrong number
            /// calls a different method with the same signature, which returns the wrong identifier
            /// instead of failing.
            /// </summary>
            internal const int idx_get_Gregorian = 6;
            internal const int idx_get_Hijri = 8;
            internal const int idx_get_Japanese = 9;
        }
    }
}

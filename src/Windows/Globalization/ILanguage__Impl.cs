/*
 * Reads a language's display name from slot 7 of its COM interface through the shared
 * string-returning helper.
 */
namespace Windows.Globalization
{
    using System.Runtime.CompilerServices;
    using static global::McgInterop.ForwardComSharedStubs;

    static public class ILanguage__Impl
    {
        static public class StubClass
        {
            [McgGeneratedMarshallingCode]
            static public System.String get_DisplayName(System.__ComObject __this)
            {
                return Func_string__<global::Windows.Globalization.ILanguage>(__this, Vtbl.idx_get_DisplayName);
            }
        }
        [DependencyReductionConditionallyDependentAttribute(typeof(global::Windows.Globalization.ILanguage))]
        public struct Vtbl
        {
            /// <summary>
            /// Slot 6 comes before DisplayName in this interface, so the index is 7, not 6.
            /// </summary>
            internal const int idx_get_DisplayName = 7;
        }
    }
}

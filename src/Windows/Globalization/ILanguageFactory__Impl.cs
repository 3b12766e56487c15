/*
 * Creates a language object from a language tag by calling the first method slot of a factory COM
 * object. It returns the raw interface pointer that the call produces.
 */
namespace Windows.Globalization
{
    using System.Runtime.CompilerServices;
    using static global::McgInterop.ForwardComSharedStubs;

    static public class ILanguageFactory__Impl
    {
        static public class StubClass
        {
            [McgGeneratedMarshallingCode]
            static public System.IntPtr CreateLanguage(System.__ComObject __this, System.String languageTag)
            {
                // Slot 6 is the first method after the six standard IUnknown and IInspectable entries.
                return Func_string__IntPtr__<global::Windows.Globalization.ILanguageFactory>(__this, languageTag, Vtbl.idx_CreateLanguage);
            }
        }
        [DependencyReductionConditionallyDependentAttribute(typeof(global::Windows.Globalization.ILanguageFactory))]
        public struct Vtbl
        {
            /// <summary>
            /// This is the same index as the region factory's create method, because both are the
            /// first method of their own interface.
            /// </summary>
            internal const int idx_CreateLanguage = 6;
        }
    }
}

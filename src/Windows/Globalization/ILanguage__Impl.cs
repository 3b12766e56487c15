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
                // Slot 7 must stay equal to idx_get_DisplayName. A wrong slot would call a
                // different method on the same interface.
                return Func_string__<global::Windows.Globalization.ILanguage>(__this, 7);
            }
        }
        [DependencyReductionConditionallyDependentAttribute(typeof(global::Windows.Globalization.ILanguage))]
        public struct Vtbl
        {
            internal const int idx_get_DisplayName = 7;
        }
    }
}

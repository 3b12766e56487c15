/*
 * Reads the SHA-1 hash algorithm name from a statics COM object through vtable slot 7 and returns
 * it as a managed string.
 */
namespace Windows.Security.Cryptography.Core
{
    using System.Runtime.CompilerServices;
    using static global::McgInterop.ForwardComSharedStubs;

    static public class IHashAlgorithmNamesStatics__Impl
    {
        static public class StubClass
        {
            [McgGeneratedMarshallingCode]
            static public System.String get_Sha1(System.__ComObject __this)
            {
                // The string that comes back is the algorithm name passed to OpenAlgorithm.
                return Func_string__<global::Windows.Security.Cryptography.Core.IHashAlgorithmNamesStatics>(__this, Vtbl.idx_get_Sha1);
            }
        }
        [DependencyReductionConditionallyDependentAttribute(typeof(global::Windows.Security.Cryptography.Core.IHashAlgorithmNamesStatics))]
        public struct Vtbl
        {
            /// <summary>
            /// Another method sits in slot 6 of this interface, so the SHA-1 getter is at 7. The
            /// number must match the native order.
            /// </summary>
            internal const int idx_get_Sha1 = 7;
        }
    }
}

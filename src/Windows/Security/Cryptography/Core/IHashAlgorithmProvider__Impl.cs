/*
 * Holds two stub sets that are used one after the other. The statics stub opens a hash provider by
 * algorithm name through slot 6, and the provider stub hashes an IBuffer through slot 8. Both
 * forward to generic helpers that take the interface type, the arguments and the slot index, so
 * each method differs only in its index and type parameters.
 */
namespace Windows.Security.Cryptography.Core
{
    using System.Runtime.CompilerServices;
    using static global::McgInterop.ForwardComSharedStubs;

    static public class IHashAlgorithmProviderStatics__Impl
    {
        static public class StubClass
        {
            [McgGeneratedMarshallingCode]
            static public global::Windows.Security.Cryptography.Core.HashAlgorithmProvider OpenAlgorithm(System.__ComObject __this, System.String algorithm)
            {
                // The second type argument makes the helper return a HashAlgorithmProvider object,
                // not a raw pointer like the factory stubs in the globalization files.
                return Func_string__TResult__<global::Windows.Security.Cryptography.Core.IHashAlgorithmProviderStatics, global::Windows.Security.Cryptography.Core.HashAlgorithmProvider>(__this, algorithm, Vtbl.idx_OpenAlgorithm);
            }
        }
        [DependencyReductionConditionallyDependentAttribute(typeof(global::Windows.Security.Cryptography.Core.IHashAlgorithmProviderStatics))]
        public struct Vtbl
        {
            internal const int idx_OpenAlgorithm = 6;
        }
    }
    
    static public class IHashAlgorithmProvider__Impl
    {
        static public class StubClass
        {
            [McgGeneratedMarshallingCode]
            static public global::Windows.Storage.Streams.IBuffer HashData(System.__ComObject __this, global::Windows.Storage.Streams.IBuffer data)
            {
                // Both the input buffer and the result go through the generic IBuffer marshaller.
                return Func_TArg0__TResult__<global::Windows.Security.Cryptography.Core.IHashAlgorithmProvider, global::Windows.Storage.Streams.IBuffer, global::Windows.Storage.Streams.IBuffer>(__this, data, Vtbl.idx_HashData);
            }
        }
        [DependencyReductionConditionallyDependentAttribute(typeof(global::Windows.Security.Cryptography.Core.IHashAlgorithmProvider))]
        public struct Vtbl
        {
            internal const int idx_HashData = 8;
        }
    }
}

// Stand-in for the Windows SDK's Windows.Security.Cryptography and Windows.Security.Cryptography.Core
// types that the stubs name; methods are reached only by vtable slot.
namespace Windows.Security.Cryptography
{
    public interface ICryptographicBufferStatics
    {
    }
}

namespace Windows.Security.Cryptography.Core
{
    public interface IHashAlgorithmNamesStatics
    {
    }

    public interface IHashAlgorithmProviderStatics
    {
    }

    public interface IHashAlgorithmProvider
    {
    }

    /// <summary>The RCW class of a hash algorithm provider object.</summary>
    public sealed class HashAlgorithmProvider : System.__ComObject
    {
    }
}

// Stand-in for the attributes of the .NET Native toolchain that the generated code carries; they mark
// code and types for the toolchain and do nothing at run time.
namespace System.Runtime.InteropServices
{
    [global::System.AttributeUsage(global::System.AttributeTargets.All)]
    public sealed class McgGeneratedMarshallingCodeAttribute : global::System.Attribute
    {
    }

    [global::System.AttributeUsage(global::System.AttributeTargets.All)]
    public sealed class McgRootsTypeAttribute : global::System.Attribute
    {
        public McgRootsTypeAttribute(global::System.Type type)
        {
        }
    }
}

namespace System.Runtime.CompilerServices
{
    [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true)]
    public sealed class DependencyReductionConditionallyDependentAttribute : global::System.Attribute
    {
        public DependencyReductionConditionallyDependentAttribute(global::System.Type type)
        {
        }
    }

    [global::System.AttributeUsage(global::System.AttributeTargets.Field)]
    public sealed class InitDataBlobAttribute : global::System.Attribute
    {
        public InitDataBlobAttribute(global::System.Type owner, string blobName)
        {
        }
    }

    /// <summary>The type that owns the toolchain's data blobs.</summary>
    static public class at
    {
    }
}

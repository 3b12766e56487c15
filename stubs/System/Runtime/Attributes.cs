// Stand-in for the attributes of the .NET Native toolchain that the generated code carries; they mark
// code and types for the toolchain and do nothing at run time.
namespace System.Runtime.InteropServices
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class McgGeneratedMarshallingCodeAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class McgRootsTypeAttribute : Attribute
    {
        public McgRootsTypeAttribute(Type type)
        {
        }
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class DependencyReductionConditionallyDependentAttribute : Attribute
    {
        public DependencyReductionConditionallyDependentAttribute(Type type)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class InitDataBlobAttribute : Attribute
    {
        public InitDataBlobAttribute(Type owner, string blobName)
        {
        }
    }

    /// <summary>The type that owns the toolchain's data blobs.</summary>
    static public class at
    {
    }
}

// Stand-in for the Windows SDK's Windows.Storage.Streams.IBuffer and the RCW class of a
// Windows.Storage.Streams.Buffer object, whose IBuffer members go through the first commit's
// IBuffer__Impl.DispatchClass.
namespace Windows.Storage.Streams
{
    public interface IBuffer
    {
        uint Capacity { get; }

        uint Length { get; set; }
    }

    public sealed class Buffer : global::Windows.Storage.Streams.IBuffer__Impl.DispatchClass
    {
    }
}

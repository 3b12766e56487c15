// Stand-in for the Windows SDK's Windows.Foundation.IAsyncOperation<TResult> (GetResults only) and
// the RCW of an operation object, which takes the result through IAsyncOperation's slot 8.
namespace Windows.Foundation
{
    public interface IAsyncOperation<TResult>
    {
        TResult GetResults();
    }

    public sealed class AsyncOperation<TResult> : System.__ComObject, global::Windows.Foundation.IAsyncOperation<TResult>
    {
        [global::System.Runtime.InteropServices.McgGeneratedMarshallingCodeAttribute]
        public TResult GetResults()
        {
            return global::McgInterop.ForwardComSharedStubs.ToObject<TResult>(global::McgInterop.ForwardComSharedStubs.Func_TOut__<global::Windows.Foundation.IAsyncOperation<TResult>, global::System.IntPtr>(this, 8));
        }
    }
}

namespace McgInterop
{
    static public class McgCoreHelpers
    {
        /// <summary>Gives the array to pin for a native call: a null array pins as an empty one.</summary>
        static public T[] GetArrayForCompat<T>(T[] array)
        {
            return array ?? global::System.Array.Empty<T>();
        }
    }
}

namespace McgInterop
{
    /// <summary>The exceptions that the collection adapters throw.</summary>
    static public class Helpers
    {
        static public global::System.ArgumentNullException NewException_ArgumentNullException_dictionary()
        {
            return new global::System.ArgumentNullException("dictionary");
        }

        static public global::System.ArgumentNullException NewException_ArgumentNullException_key()
        {
            return new global::System.ArgumentNullException("key");
        }

        static public global::System.Collections.Generic.KeyNotFoundException NewException_KeyNotFoundException_Key()
        {
            return new global::System.Collections.Generic.KeyNotFoundException();
        }
    }

    static public class McgHelpers
    {
        /// <summary>
        /// Checks the arguments of CopyTo for a collection of count items and returns the exception to
        /// throw, or null when they are valid.
        /// </summary>
        static public global::System.Exception CheckCopyTo(int count, global::System.Array array, int index)
        {
            if (array == null)
            {
                return new global::System.ArgumentNullException("array");
            }

            if (index < 0)
            {
                return new global::System.ArgumentOutOfRangeException("index");
            }

            if (array.Length - index < count)
            {
                return new global::System.ArgumentException("The array is too short to hold the collection from that index.", "array");
            }

            return null;
        }
    }
}

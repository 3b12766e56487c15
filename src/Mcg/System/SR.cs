/*
 * Maps the collection adapters' resource names to English messages, so a caller passes one of the
 * constants below and gets the text to put in an exception.
 */
namespace Mcg.System
{
    /// <summary>The messages of the collection adapters, by resource name.</summary>
    static internal class SR
    {
        internal const string Excep_KeyCollectionSet = "Excep_KeyCollectionSet";
        internal const string Excep_ValueCollectionSet = "Excep_ValueCollectionSet";
        internal const string Excep_CollectionBackingListTooLarge = "Excep_CollectionBackingListTooLarge";

        static internal string GetString(string name)
        {
            switch (name)
            {
                case Excep_KeyCollectionSet:
                    return "The key collection of a dictionary cannot be changed.";
                case Excep_ValueCollectionSet:
                    return "The value collection of a dictionary cannot be changed.";
                case Excep_CollectionBackingListTooLarge:
                    return "The collection behind this view holds more items than an Int32 can count.";
                default:
                    // An unknown name comes back unchanged, so a missing entry shows its resource
                    // name rather than failing; a null name also falls through here and gives
                    // null.
                    return name;
            }
        }
    }
}

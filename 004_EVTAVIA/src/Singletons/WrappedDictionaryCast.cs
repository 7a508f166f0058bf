/*
 * Converts an object to IWrappedDictionary with as, giving null when it does not implement that
 * interface or is null.
 */
namespace Singletons
{
    internal sealed class WrappedDictionaryCast
    {
        internal static SOLTEVIK.Json.Utilities.IWrappedDictionary AsWrappedDictionary(object value)
        {
            return value as SOLTEVIK.Json.Utilities.IWrappedDictionary;
        }
    }

}

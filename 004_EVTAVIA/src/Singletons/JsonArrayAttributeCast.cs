/*
 * Converts an object to JsonArrayAttribute with as, so any other type or null yields null.
 */
namespace Singletons
{
    internal sealed class JsonArrayAttributeCast
    {
        internal static Newtonsoft.Json.JsonArrayAttribute AsJsonArrayAttribute(object value)
        {
            return value as Newtonsoft.Json.JsonArrayAttribute;
        }
    }

}

/*
 * Casts directly to JObject, so a non-JObject throws InvalidCastException, while null returns
 * null.
 */
namespace Singletons
{
    internal sealed class JsonObjectParser
    {
        internal static Newtonsoft.Json.Linq.JObject AsJObject(object value)
        {
            return (Newtonsoft.Json.Linq.JObject)value;
        }
    }

}

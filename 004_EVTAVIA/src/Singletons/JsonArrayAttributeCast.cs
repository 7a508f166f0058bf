namespace Singletons
{
    internal sealed class JsonArrayAttributeCast
    {
        internal static SOLTEVIK.Json.JsonArrayAttribute AsJsonArrayAttribute(object value)
        {
            // Null for null input or any other type, so callers must check.
            return value as SOLTEVIK.Json.JsonArrayAttribute;
        }
    }

}

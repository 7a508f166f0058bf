namespace Singletons
{
    internal sealed class ContractResolverCast
    {
        internal static SOLTEVIK.Json.Serialization.DefaultContractResolver AsContractResolver(object value)
        {
            // Subclasses of DefaultContractResolver also match; other resolvers yield null.
            return value as SOLTEVIK.Json.Serialization.DefaultContractResolver;
        }
    }

}

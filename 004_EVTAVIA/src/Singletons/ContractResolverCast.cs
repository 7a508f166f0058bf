/*
 * Converts an object to a DefaultContractResolver with the as operator, so a mismatched or null
 * value gives null.
 */
namespace Singletons
{
    internal sealed class ContractResolverCast
    {
        internal static Newtonsoft.Json.Serialization.DefaultContractResolver AsContractResolver(object value)
        {
            return value as Newtonsoft.Json.Serialization.DefaultContractResolver;
        }
    }

}

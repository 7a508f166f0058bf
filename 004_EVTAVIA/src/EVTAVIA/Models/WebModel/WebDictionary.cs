using System.Web;

namespace EVTAVIA.Models.WebModel
{
    /// <summary>
    /// Static string keys that name selector and class handlers; they are mutable, so assigning to
    /// them changes every later lookup.
    /// </summary>
    public class MethodWebDictionary
    {
        public static string belratorWebSelectorStr = "WebSelector";
        public static string WebSaasClassStr = "WebSaasClass";
    }
}

using System;
using System.Web.Script.Serialization;

namespace Core.Library
{
    /// <summary>
    /// 手机端报文的 JavaScriptSerializer 读写
    /// </summary>
    public static class ScriptSerialization
    {
        public static string JavaScriptObjectSerialize(object value)
        {
            // Each call uses a fresh serializer with the default MaxJsonLength, and longer output
            // throws. Dates come out as "\/Date(ms)\/", not the ISO form Newtonsoft writes.
            return new JavaScriptSerializer().Serialize(value);
        }

        public static object JavaScriptObjectDeserialize(string json, Type type)
        {
            // The target type needs a parameterless constructor. The result is object, so callers
            // must cast it.
            return new JavaScriptSerializer().Deserialize(json, type);
        }
    }
}

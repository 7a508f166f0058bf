// Stand-in for Maticsoft.Json (not served by any registry here): the two members that the web services call,
// reading a request into its class and writing a result as JSON, both through Newtonsoft.Json.
using System;

namespace Maticsoft
{
    public static class Json
    {
        /// <summary>
        /// The JSON text read as an object of the given type.
        /// </summary>
        public static object GetJsonClass(string json, Type type)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject(json, type);
        }

        /// <summary>
        /// The result (objects, lists or tables) written as JSON text for the client.
        /// </summary>
        public static string SendManyJsonToClient(object value)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(value);
        }
    }
}

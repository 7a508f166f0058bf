using System;

namespace EVTAVIA.Serialization
{
    /// <summary>
    /// 加工、报表接口的报文读写（Newtonsoft.Json）
    /// </summary>
    public static class JsonConvert
    {
        public static object ConvertJsonToObject(string json, Type type)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject(json, type);
        }

        public static string ConvertObjectToString(object value)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(value);
        }
    }
}

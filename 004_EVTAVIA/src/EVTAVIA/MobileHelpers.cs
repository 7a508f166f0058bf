using System;
using Newtonsoft.Json;

namespace EVTAVIA
{
    // 手机端接口的报文与日志

    public class JsonHelper
    {
        public static string ReturnJsonData(object data)
        {
            return JsonConvert.SerializeObject(data);
        }
    }

    public class DecodeJson
    {
        public static object DecodeBelratorValue(string BelratorValue, Type type)
        {
            return JsonConvert.DeserializeObject(BelratorValue, type);
        }
    }

    public class LogOut
    {
        public static void ErrorLog(string message)
        {
            DBUtility.ErrorLog.AddDB_Logs(message);
        }
    }
}

using DBUtility;
using Newtonsoft.Json;

namespace BLL
{
    public class BllBaseClassHelper
    {
        public static string JsonSerialize(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }

    public class AppLogHelper
    {
        public static void WriteError(string message)
        {
            // Writes the message as given, with no class-name prefix.
            ErrorLog.AddDB_Logs(message);
        }
    }
}

using System;
using BLL.Factory;
using DBUtility;
using DBUtility.PhoneInterface;
using Newtonsoft.Json;
using static Model.JsonClass;

namespace App.Singletons
{
    // 每个类代为调用一个方法。

    internal sealed class InstanceHolder1132
    {
        internal static BasePhoneInterface Call(string json)
        {
            // Text starting with "{" is read as JSON and anything else as a database name.
            return MyFactory.GetBLL_PI(json);
        }
    }

    internal sealed class ModelJsonConverter
    {
        internal static string Invoke(object model)
        {
            return JsonConvert.SerializeObject(model);
        }
    }

    internal sealed class LoginUserChecker
    {
        internal static bool Invoke(BasePhoneInterface phone, RootObject model)
        {
            return phone.IsLoginUser(model);
        }
    }

    internal sealed class InstanceHolder1173
    {
        internal static string Call(object self, string DbName, string VirualPathName)
        {
            return new DBUtility.PhoneInterface.NEWBelrator_VirtualData().GetZTCode(DbName, VirualPathName);
        }
    }

    internal sealed class ErrorLogger
    {
        internal static void Call(string message)
        {
            ErrorLog.AddDB_Logs(message);
        }
    }

    internal sealed class ErrorMessageBuilder
    {
        /// <summary>
        /// string.Concat treats a null part as empty, so Call(null, "x") gives "x".
        /// </summary>
        internal static string Call(string first, string second)
        {
            return string.Concat(first, second);
        }
    }

    internal sealed class ExceptionFormatter
    {
        internal static string Invoke(Exception ex)
        {
            // ToString gives the exception type, message and stack trace, not just the message.
            return ex.ToString();
        }
    }

    internal sealed class Holder055
    {
        internal static string Invoke(object value)
        {
            // A null value gives an empty string rather than null.
            return Convert.ToString(value);
        }
    }
}

using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Xml;
using DBUtility;

namespace RALMEVEL.ErrCode
{
    public enum ErrCodeEnum
    {
        /// <summary>
        /// The numeric values are the codes clients see, so keep them fixed when adding members.
        /// </summary>
        [Description("成功")]
        OK = 0,
        [Description("没有找到数据")]
        NotFindData = 1,
        [Description("没有找到单据")]
        NotFindReceipt = 2
    }
}

namespace RALMEVEL.Log4NetService
{
    public class Log4NetService
    {
        public static void Error(string message)
        {
            ErrorLog.AddDB_Logs(message);
        }
    }
}

namespace RALMEVEL.ConstVar
{
    /// <summary>
    /// 接口配置文件：程序目录下的 Web.config 的 appSettings
    /// </summary>
    public class InterfaceConfigPath
    {
        public static string Path
        {
            // Rebuilt from the base directory on every access.
            get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Web.config"); }
        }

        public const string ConstAppSettings = "appSettings";
    }

    public class GraspBillType
    {
        public const string GraspExcelFlag = "GraspExcelFlag";
        public const string GraspExcelFile = "GraspExcelFile";
    }

    public enum ExecutionFlag
    {
        No = 0,
        Yese = 1
    }

    public class SysConfigService
    {
        /// <summary>
        /// 配置文件 path 中节 section 下键 key 的值；没有时为空串
        /// </summary>
        public static string GetDBValue(string path, string section, string key)
        {
            // A missing file gives "" instead of throwing. A file that exists but is malformed
            // still throws from Load.
            if (!File.Exists(path))
            {
                return "";
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            // section becomes part of the XPath, so it must be a plain element name such as
            // "appSettings".
            foreach (XmlNode node in doc.SelectNodes("configuration/" + section + "/add"))
            {
                // Keys match with case-sensitive ordinal comparison, and the first matching add
                // element wins.
                if (node.Attributes["key"] != null && node.Attributes["key"].Value == key)
                {
                    return node.Attributes["value"] == null ? "" : node.Attributes["value"].Value;
                }
            }
            return "";
        }
    }

    public class SysHelperConfigService
    {
        public static T ConfigAppSetting<T>(string key)
        {
            string value = ConfigurationManager.AppSettings[key];
            // A missing key yields default(T) (null, 0 or false). A value that cannot be converted
            // throws. Convert.ChangeType parses with the current culture, so "1.5" and "1,5" read
            // differently on different machines.
            return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T));
        }
    }
}

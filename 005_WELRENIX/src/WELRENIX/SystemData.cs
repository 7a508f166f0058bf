using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Xml;

namespace WELRENIX
{
    /// <summary>
    /// 安装程序的 XML 配置档
    /// </summary>
    public class XmlHelper
    {
        /// <summary>
        /// 配置档路径：appSettings 的 XmlFilePath，没有时为程序目录下的 Config.xml
        /// </summary>
        public static string XmlFilePath
        {
            get { return ConfigurationManager.AppSettings["XmlFilePath"] ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml"); }
        }

        /// <summary>
        /// 按 XPath 取节点；parameters 中的键值作为 XPath 变量 $键 的值
        /// </summary>
        public static XmlNodeList GetNodeList(string xmlFilePath, string xpath, Hashtable parameters)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlFilePath);
            foreach (DictionaryEntry entry in parameters)
            {
                xpath = xpath.Replace("$" + entry.Key, "'" + entry.Value + "'");
            }
            return doc.SelectNodes(xpath);
        }
    }

    public class XPathHelper
    {
        /// <summary>
        /// 两层节点下名为 name 的节点，如 /System/Dispose/*[@name='WLT-DataStructure']
        /// </summary>
        public static string GetXPath2(string first, string second, string name)
        {
            return "/" + first + "/" + second + "/*[@name='" + name + "']";
        }
    }

    public class SqlAnalyser
    {
        /// <summary>
        /// 按 #UI_SEG# 分成各条语句（保留空段）
        /// </summary>
        public static string[] CommandTextSplit(string commandText)
        {
            return commandText.Split(new[] { "#UI_SEG#" }, StringSplitOptions.None);
        }
    }
}

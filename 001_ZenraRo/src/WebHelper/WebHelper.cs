using System.IO;
using System.Xml;
using ZenraRo.Core.Helper;

namespace WebHelper
{
    public static class WebHelper
    {
        /// <summary>
        /// 当前站点（PublicClass.Path）web.config 中的 WebService 名称；写不进去时抛出异常
        /// </summary>
        public static void SetWebServiceName(string virtualName)
        {
            // SetAppSetting reports failure only by returning false. That is turned into an
            // IOException naming the full web.config path, so callers never see a false result.
            if (!WebConfigFile.SetAppSetting(PublicClass.Path, "WebServiceName", virtualName))
            {
                throw new IOException("无法修改 " + Path.Combine(PublicClass.Path, "web.config") + " 的 WebServiceName");
            }
        }
    }

    public static class PageSign
    {
        /// <summary>
        /// 应答 XML 根元素的各子节点
        /// </summary>
        public static XmlNodeList GetXmlString(string xml)
        {
            // With no resolver, no external DTD or entity is fetched while the string is loaded.
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(xml);
            return doc.DocumentElement.ChildNodes;
        }
    }
}

using System;
using System.IO;
using System.Text;
using System.Xml;

namespace ZenraRo.Core.Helper
{
    public partial class InstallData
    {
        /// <summary>
        /// 在站点的 web.config 中记下安装信息（加密的数据库设置 InstallInfo）与版本 VersionHao；
        /// web.config 不存在或写不进去（如 IIS7 以上以管理员方式运行）时为 false
        /// </summary>
        public bool RegisterInstallInfo(string sitePath, string installInfo, string version)
        {
            // && short-circuits, so VersionHao is written only after InstallInfo succeeds. If the
            // second write fails, InstallInfo is already saved.
            return WebConfigFile.SetAppSetting(sitePath, "InstallInfo", installInfo) && WebConfigFile.SetAppSetting(sitePath, "VersionHao", version);
        }

        /// <summary>
        /// 站点的安卓安装包目录（apk）中的安装信息
        /// </summary>
        public static void RefreshFromApk(string sitePath, string installInfo)
        {
            string apk = Path.Combine(sitePath, "apk");
            if (Directory.Exists(apk))
            {
                // Without an apk folder this does nothing. An existing file is overwritten.
                // Encoding.UTF8 writes a byte-order mark.
                File.WriteAllText(Path.Combine(apk, "InstallInfo.txt"), installInfo, Encoding.UTF8);
            }
        }
    }

    /// <summary>
    /// 站点的 web.config
    /// </summary>
    public static class WebConfigFile
    {
        /// <summary>
        /// 设定 appSettings 中 key 的值（没有时加入）；web.config 不存在或写不进去时为 false
        /// </summary>
        public static bool SetAppSetting(string sitePath, string key, string value)
        {
            string file = Path.Combine(sitePath, "web.config");
            if (!File.Exists(file))
            {
                return false;
            }
            try
            {
                // With no resolver, DTDs and external entities in the file are not fetched.
                XmlDocument doc = new XmlDocument { XmlResolver = null };
                doc.Load(file);
                // The path is relative to the document, so the root must be configuration. A
                // missing appSettings is appended under the root element.
                XmlElement settings = (XmlElement)doc.SelectSingleNode("configuration/appSettings")
                    ?? (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("appSettings"));
                XmlElement add = null;
                // If a key appears more than once, the loop keeps the last match, so only that
                // entry changes.
                foreach (XmlElement node in settings.SelectNodes("add"))
                {
                    if (node.GetAttribute("key") == key)
                    {
                        add = node;
                    }
                }
                if (add == null)
                {
                    add = (XmlElement)settings.AppendChild(doc.CreateElement("add"));
                    add.SetAttribute("key", key);
                }
                // Null is stored as an empty value.
                add.SetAttribute("value", value ?? "");
                // Save rewrites the whole file from the loaded document, so whitespace and layout
                // can change.
                doc.Save(file);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is XmlException)
            {
                // Exceptions other than these three reach the caller.
                LogHelper.Error("写 " + file + " 失败：" + ex.Message);
                return false;
            }
        }
    }
}

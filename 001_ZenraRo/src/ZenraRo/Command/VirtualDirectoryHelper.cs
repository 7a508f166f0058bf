using System.IO;
using Microsoft.Win32;
using WltIISManger;
using ZenraRo.Core.Helper;
using ZenraRo.Model;

namespace ZenraRo.Command
{
    /// <summary>
    /// IIS 默认网站下的虚拟目录与其注册表项（HKLM\SOFTWARE\程序名\VirtualDirectories\目录名）
    /// </summary>
    public class VirtualDirectoryHelper
    {
        /// <summary>
        /// 删除虚拟目录；删除了时为 1，没有该目录时为 0
        /// </summary>
        public int DeleteWBVirtualDirectory(string virtualName)
        {
            // Any failure of ExecuteDeleteIIS, including no matching directory in site 1, gives 0.
            return IISManger.ExecuteDeleteIIS(virtualName, WebIISType.虚拟目录).Success ? 1 : 0;
        }

        /// <summary>
        /// 记下虚拟目录的路径、版本、单位与备注，返回 1
        /// </summary>
        public int CreateVDRegistry(IISModel model)
        {
            // CreateSubKey opens the key if it already exists, so a second call for the same
            // VirtualName overwrites its four values. Writing under HKLM needs administrator
            // rights.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\" + PublicClass.SystemName + @"\VirtualDirectories\" + model.VirtualName))
            {
                // SetValue rejects null, so missing fields are stored as empty strings.
                key.SetValue("Path", model.Path ?? "");
                key.SetValue("Version", model.Version ?? "");
                key.SetValue("Unit", model.Unit ?? "");
                key.SetValue("Remark", model.Remark ?? "");
            }
            return 1;
        }
    }

    public static class VirthualDirHelp
    {
        /// <summary>
        /// 站点没有 web.config 时，复制程序目录的 web.config（商业版）过去
        /// </summary>
        public static void WriteInWebConfig(string sitePath)
        {
            string target = Path.Combine(sitePath, "web.config");
            // An existing web.config is never overwritten.
            if (!File.Exists(target))
            {
                // This creates sitePath when it is missing and does nothing when it exists.
                Directory.CreateDirectory(sitePath);
                ZenraRoOperationHelper.RunWeb(Path.Combine(PublicClass.RunAddress, "web.config"), target);
            }
        }
    }

    public static class IISOperate
    {
        /// <summary>
        /// 站点 web.config 的 ConnName
        /// </summary>
        public static bool SetConnectionString(string sitePath, string connection)
        {
            // A write failure comes back as false; nothing is thrown here.
            return WebConfigFile.SetAppSetting(sitePath, "ConnName", connection);
        }
    }
}

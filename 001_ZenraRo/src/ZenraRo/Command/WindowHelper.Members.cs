using System;
using System.Diagnostics;
using System.DirectoryServices;
using System.ServiceProcess;
using WELRENIX;
using ZenraRo.Core.Helper;

namespace ZenraRo.Command
{
    public partial class WindowHelper
    {
        /// <summary>
        /// saving is read and written only while SaveGate is held.
        /// </summary>
        private static readonly object SaveGate = new object();
        private static bool saving;

        /// <summary>
        /// 一键更新当前账套（PublicClass.SqlDbs、EditionName）：表结构、存储过程、基础数据
        /// </summary>
        public string CompleteVersionUpgrade()
        {
            // The three steps run in this order and stop at the first failure, which returns that
            // command's name. An exception is logged and gives "命令执行失败".
            try
            {
                Install install = new Install();
                if (!install.UpgradeTableStructure(PublicClass.EditionName))
                {
                    return "CheckVersion命令执行失败";
                }
                if (!install.InstallStoredProcedure(RALMEVELVersionClass.SerVer, RALMEVELVersionClass.SerEdition, PublicClass.EditionName))
                {
                    return "DefineProcedure命令执行失败";
                }
                if (!install.UpgradeTableData(PublicClass.SqlDbs, PublicClass.EditionName, RALMEVELVersionClass.SerVer, RALMEVELVersionClass.SerEdition, RALMEVELVersionClass.RALMEVELEdition, false))
                {
                    return "FullDataUp命令执行失败";
                }
                return "命令执行成功";
            }
            catch (Exception ex)
            {
                LogHelper.Error("一键更新失败：" + ex.Message);
                return "命令执行失败";
            }
        }

        /// <summary>
        /// 保存账套前建立其数据库的表结构；另一账套正在配置时返回 StopSave，成功时返回 edit（调用方随后保存账套）
        /// </summary>
        public string SaveAccount()
        {
            lock (SaveGate)
            {
                // A second caller gets StopSave at once instead of waiting for the first save to
                // finish.
                if (saving)
                {
                    return "StopSave";
                }
                saving = true;
            }
            try
            {
                return new Install().CreateTableStructure(PublicClass.EditionName, RALMEVELVersionClass.SerVer) ? "edit" : "数据库表结构安装失败";
            }
            catch (Exception ex)
            {
                // Any result other than "edit" or "StopSave" is an error text.
                return ex.Message;
            }
            finally
            {
                // The flag is cleared in finally, so a failed or throwing install does not block
                // later saves.
                lock (SaveGate)
                {
                    saving = false;
                }
            }
        }

        /// <summary>
        /// 把 exe.config 中 key 设为 value；成功时为 true
        /// </summary>
        public static bool SetSetAppSettingValue(string key, string value)
        {
            try
            {
                UpdateAppConfig(key, value);
                return true;
            }
            catch (System.Configuration.ConfigurationErrorsException ex)
            {
                LogHelper.Error("写配置 " + key + " 失败：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 记下新端口（INI 的 ServerConfig/ServerPort，启动时读取）
        /// </summary>
        public void SpUpdatePort()
        {
            IniHelper.WriteValue("ServerPort", PublicClass.port.ToString(), "ServerConfig");
        }

        /// <summary>
        /// IIS 的默认网站改到端口 port，并重启服务 serviceName（如 W3SVC）；serviceKey 为服务所在的分支（Services）
        /// </summary>
        public void ReleaseIIS(string serviceKey, int port, string serviceName)
        {
            using (DirectoryEntry site = new DirectoryEntry("IIS://localhost/W3SVC/1"))
            {
                // The binding has the form IP:port:host with IP and host left empty. For example,
                // port 8080 gives ":8080:". This replaces every existing binding of site 1.
                site.Properties["ServerBindings"].Value = ":" + port + ":";
                // The change is committed before the restart, so the service starts on the new
                // port.
                site.CommitChanges();
            }
            using (ServiceController service = new ServiceController(serviceName))
            {
                if (service.Status == ServiceControllerStatus.Running)
                {
                    service.Stop();
                    // If the service has not stopped within 30 seconds, WaitForStatus throws and
                    // Start is never reached. A service that is not running is simply started.
                    service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                }
                service.Start();
            }
        }

        /// <summary>
        /// 写入 Windows 事件日志（来源为程序名）
        /// </summary>
        public void WindowsWriteLog(string title, string message)
        {
            // The event source SystemName must already exist or be creatable, and creating it
            // needs administrator rights.
            EventLog.WriteEntry(PublicClass.SystemName, title + "：" + message, EventLogEntryType.Information);
        }
    }
}

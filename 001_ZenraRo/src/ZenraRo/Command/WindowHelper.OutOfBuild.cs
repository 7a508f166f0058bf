// Out of the build: WindowHelper.TaskRest and RegisterCheck, moved here unchanged. Their messages and the title are
// resources that the first commit lacks (ZenraRo.Res.AutoUpdate, Res.UploadFiles, Localization.RALMEVELResources),
// and RegisterCheck is the client registration check (ClientZhuCeHelper); see README.
using System;
using System.Data;
using Newtonsoft.Json;
using WELRENIX;
using ZenraRo.Core.Helper;

namespace ZenraRo.Command
{
    public partial class WindowHelper
    {
        public string TaskRest()
        {
            string result = "任务还原成功!";
            WELRENIX.Install Install = WELRENIX.Install.TableInfo();
            try
            {
                WELRENIX.Install dt = WELRENIX.Install.TableInfo();
                if (!dt.CheckPacketExists())
                {
                     return string.Format(Res.AutoUpdate.NotExistsInstallLogMsg, Environment.NewLine);
                }
                DataTable satge = dt.GetcheckSatgeInfo();
                if (satge.Select("sateg='SubSystem' and  VersionMark = '下一版本'").Length > 0)
                {
                    string subVersion = satge.Select("sateg='SubSystem' and  VersionMark = '下一版本'")[0]["Version"].ToString().Substring(0,8).PadLeft(8,'0');
                    char[] ch ={ '.' };
                    double SubSystemVersion = Convert.ToDouble(subVersion.Replace(ch[0], '0'));
                    string packet=WELRENIX.RALMEVELVersionClass.SerVer;
                    char[] chs ={'.'};
                    // The packet version goes through the same '.'-to-'0' replacement but without
                    // the 8-character cut, and the two are compared as plain numbers.
                    if (SubSystemVersion < Convert.ToDouble(packet.Replace(chs[0], '0')))
                    {
                       return string.Format(Res.AutoUpdate.IsCanNotComparePacketVersionMsg, Environment.NewLine);
                    }
                }
                // From here the steps run in a fixed order: checks, backups, then service and site
                // setup. Each step that can stop the restore returns its own message, and nothing
                // after it runs.
                dt.CheckPacket();
                WELRENIX.Install.VersionValidation = dt.GetComAppSysInfo();
                WELRENIX.PublicTools.EditionName =PublicClass .EditionName;
                WELRENIX.PublicTools.SerVer = RALMEVELVersionClass.SerVer;
                WELRENIX.Belrator_SystemRestore TaskRest = WELRENIX.Belrator_SystemRestore.UploadVersion();
                if (!TaskRest.CheckTaskStatus(PublicClass.EditionName))
                {
                    return "操作任务已处于高那错误执行的状态,请关闭进行更新";
                }
                if (!TaskRest.GetBackUpFiles(PublicClass.EditionName))
                {
                    return Res.UploadFiles.SystemRestoreInFo;
                }
                if (!Install.BackUpPlatformVersionAction(PublicClass.SqlDbs, RALMEVELVersionClass.SerVer, RALMEVELVersionClass.SerEdition, PublicClass.EditionName))
                {
                    return string.Format( Res.AutoUpdate.NotExistsFilesMsg,Environment.NewLine);
                }
                if (!TaskRest.SaveBackUpFiles(PublicClass.EditionName))
                {
                    return Res.AutoUpdate.BackUpFileSqlMsg;
                }
                PublicClass.PlatformID=Install.GetPlatformIDByVersionSet(PublicClass.EditionName);
                bool isRestore = Install.CheckPacketIsDifferent(PublicClass.EditionName);
                    if (!Install.SetWindowsServicePath(PublicClass.EditionName))
                {
                    return string.Format(Res.UploadFiles.NotExistsWindowsServiceMsg, Environment.NewLine);
                }
                if (!Install.AddWindowsService(PublicClass.SqlDbs, RALMEVELVersionClass.SerVer, RALMEVELVersionClass.SerEdition, PublicClass.EditionName, PublicClass.VirtualName))
                {
                    return string.Format(Res.AutoUpdate.SqlReStoreMsg, Environment.NewLine);
                }
                if (!TaskRest.GetWindowsServicePath(PublicClass.EditionName))
                {
                    return string.Format(Res.UploadFiles.NotExistsWindowsServiceMsg, Environment.NewLine);
                }
                // The results of GetIISPath, SetSite, SendWindowsServicePath and SetWindowsService
                // are not checked. Once AddWindowsService and GetWindowsServicePath succeed, the
                // method reports success.
                bool iisResult = TaskRest.GetIISPath(PublicClass.EditionName);
                // SetSite gets 0 when CheckPacketIsDifferent returned true, otherwise 1.
                bool result123 = Install.SetSite(PublicClass.SqlDbs, RALMEVELVersionClass.SerVer, RALMEVELVersionClass.SerEdition, RALMEVELVersionClass.RALMEVELEdition, isRestore ?0:1);
                bool resultRe = TaskRest.SendWindowsServicePath(PublicClass.EditionName);
                Install.BackUpTransaction(PublicClass.SqlDbs, PublicClass.EditionName);
                bool resultOna = Install.SetWindowsService(PublicClass.SqlDbs, PublicClass.EditionName);
            }
            catch (Exception ex)
            {
                // Any exception replaces the success text with its message, so callers get a
                // string in every case.
                result = ex.Message;
            }
            return result;

        }

        public void RegisterCheck()
        {
            if (!PublicClass.OfflineVersion)
            {
                ReturnZhuCeModel result = ClientZhuCeHelper.CheckClientZhuCe(string.Empty);
                string currentStatus = result.ToString();
                // Only ExpiredCommunity and ErrorLoginID set RegisteredStatus to true. Every other
                // status, including ContractMissing, sets it to false.
                if (currentStatus == "ContractMissing")
                {
                    PublicClass.RegisteredStatus = false;
                }
                else
                    if (currentStatus == "ExpiredCommunity")
                    {
                        PublicClass.RegisteredStatus = true;
                    }
                    else
                    {
                        if (currentStatus == "ErrorLoginID")
                        {
                            PublicClass.RegisteredStatus = true;
                        }
                        else
                        {
                            PublicClass.RegisteredStatus = false;
                        }
                    }

                PublicClass.RegisteredStatusType = result.ToString();
                ZenraRo.Model.MainWindowModel model = new Model.MainWindowModel();
                model.Title = string.Format("{0} {1} 版 V{2}  星辉平台:{3}  {4} {5} 会话编号:{6}", PublicClass.SystemName, RALMEVELVersionClass.SerEdition, RALMEVELVersionClass.SerVer, WELRENIX.RALMEVELVersionClass.RALMEVELEdition, "企业应用服务器", PublicClass.ServerName, result.ToString());
                // The title is handed over as JSON of MainWindowModel, not as plain text.
                MainWindow.MainTitle = JsonConvert.SerializeObject(model);
            }
            else
            {
                PublicClass.RegisteredStatus = false;
                PublicClass.RegisteredStatusType = Localization.RALMEVELResources.System_Registered_Server_Free;
                ZenraRo.Model.MainWindowModel model = new Model.MainWindowModel();
                model.Title = string.Format("{0} {1} 版 V{2}  星辉平台:{3}  {4} {5} 会话编号:{6}", PublicClass.SystemName, RALMEVELVersionClass.SerEdition, RALMEVELVersionClass.SerVer, WELRENIX.RALMEVELVersionClass.RALMEVELEdition, "企业应用服务器", PublicClass.ServerName, PublicClass.RegisteredStatusType);
                MainWindow.MainTitle = JsonConvert.SerializeObject(model);
            }
        }
    }
}

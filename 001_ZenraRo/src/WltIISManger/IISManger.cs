using System;
using System.Collections;
using System.Data;
using System.DirectoryServices;
using System.Linq;
using System.ServiceProcess;
using ZenraRo.Core.Helper;

namespace WltIISManger
{
    // 本机 IIS（System.DirectoryServices 的 IIS:// 提供程序）上的网站与虚拟目录。

    /// <summary>
    /// 操作结果
    /// </summary>
    public class returnValue
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }

    public enum WebIISType
    {
        虚拟目录
    }

    public static class IISHelper
    {
        /// <summary>
        /// 站点用 IIS 发布时为 "true"：设置的 Web 服务器不是自带的 WlttyServer，且本机装有 IIS（服务 W3SVC）
        /// </summary>
        public static string IsIISSupported(string webSiteServer)
        {
            // The built-in WlttyServer never counts as IIS, even on a machine where W3SVC is
            // installed.
            if (webSiteServer == WlttyServer.ServerName)
            {
                return "false";
            }
            // The result is the string "true" or "false", not a bool. If the service list cannot
            // be read, the error is logged and the answer is "false".
            try
            {
                // The service name is compared exactly and case-sensitively.
                return ServiceController.GetServices().Any(s => s.ServiceName == "W3SVC") ? "true" : "false";
            }
            catch (Exception ex)
            {
                LogHelper.Error("查询 IIS 服务失败：" + ex.Message);
                return "false";
            }
        }
    }

    public static class IISManger
    {
        private const string Service = "IIS://localhost/W3SVC";

        /// <summary>
        /// Returns the first IIsWebServer child whose ServerComment equals siteName exactly
        /// (case-sensitive), or null when none matches. Children of other schema classes are
        /// skipped.
        /// </summary>
        private static DirectoryEntry FindSite(string siteName)
        {
            DirectoryEntry service = new DirectoryEntry(Service);
            foreach (DirectoryEntry site in service.Children)
            {
                if (site.SchemaClassName == "IIsWebServer" && Convert.ToString(site.Properties["ServerComment"].Value) == siteName)
                {
                    return site;
                }
            }
            return null;
        }

        /// <summary>
        /// 本机 IIS 的各网站名
        /// </summary>
        public static ArrayList GetSiteNameList()
        {
            // Names come in metabase enumeration order and duplicates are kept. A site with no
            // ServerComment gives "".
            ArrayList names = new ArrayList();
            using (DirectoryEntry service = new DirectoryEntry(Service))
            {
                foreach (DirectoryEntry site in service.Children)
                {
                    if (site.SchemaClassName == "IIsWebServer")
                    {
                        names.Add(Convert.ToString(site.Properties["ServerComment"].Value));
                    }
                }
            }
            return names;
        }

        /// <summary>
        /// 在网站 siteName（空时为默认网站）下建立虚拟目录 virtualName
        /// </summary>
        public static returnValue CreateDefaultWeb(string siteName, string virtualName)
        {
            // An empty or null siteName means site 1. A non-empty name that matches no site
            // returns a failure instead of falling back to site 1.
            DirectoryEntry site = string.IsNullOrEmpty(siteName) ? new DirectoryEntry(Service + "/1") : FindSite(siteName);
            if (site == null)
            {
                return new returnValue { Success = false, Message = "没有网站 " + siteName };
            }
            // The site must have a Root directory, because Find throws when it is absent.
            using (DirectoryEntry root = site.Children.Find("Root", "IIsWebVirtualDir"))
            {
                // The directory is created with no Path and no application, unlike in
                // ExistsApplication.
                DirectoryEntry dir = root.Children.Add(virtualName, "IIsWebVirtualDir");
                dir.CommitChanges();
                return new returnValue { Success = true };
            }
        }

        /// <summary>
        /// 网站 siteName 下已有虚拟目录 virtualName 时为 1；否则以 physicalPath 建立它（应用程序），返回 0
        /// </summary>
        public static int ExistsApplication(string siteName, string virtualName, string physicalPath)
        {
            // Here an unknown siteName silently falls back to site 1, unlike in CreateDefaultWeb.
            DirectoryEntry site = FindSite(siteName) ?? new DirectoryEntry(Service + "/1");
            using (DirectoryEntry root = site.Children.Find("Root", "IIsWebVirtualDir"))
            {
                foreach (DirectoryEntry child in root.Children)
                {
                    // Names are compared case-insensitively, so "Erp" matches an existing "ERP".
                    // In that case the method returns 1 and changes nothing.
                    if (string.Equals(child.Name, virtualName, StringComparison.OrdinalIgnoreCase))
                    {
                        return 1;
                    }
                }
                DirectoryEntry dir = root.Children.Add(virtualName, "IIsWebVirtualDir");
                // Path is set before AppCreate, and AppCreate(true) makes the directory an
                // in-process application. Nothing is saved until CommitChanges.
                dir.Properties["Path"].Value = physicalPath;
                dir.Invoke("AppCreate", true);
                dir.Properties["AppFriendlyName"].Value = virtualName;
                dir.CommitChanges();
                return 0;
            }
        }

        /// <summary>
        /// 删除默认网站下的虚拟目录 name
        /// </summary>
        public static returnValue ExecuteDeleteIIS(string name, WebIISType type)
        {
            // This always works on site 1, whichever site the directory was created under.
            using (DirectoryEntry root = new DirectoryEntry(Service + "/1/Root"))
            {
                foreach (DirectoryEntry child in root.Children)
                {
                    if (string.Equals(child.Name, name, StringComparison.OrdinalIgnoreCase))
                    {
                        // The method returns right after Remove, so the Children enumeration never
                        // resumes on a changed collection. Only the first match is removed.
                        root.Children.Remove(child);
                        root.CommitChanges();
                        return new returnValue { Success = true };
                    }
                }
            }
            return new returnValue { Success = false, Message = "没有虚拟目录 " + name };
        }
    }

    public class IISManager
    {
        /// <summary>
        /// 默认网站下的各虚拟目录：edit_path、virtualdirectory、appactual、appredirect、apprecode、appvirtual；
        /// key 为调用方的标识
        /// </summary>
        public DataSet GetVirtualDirectories(string key)
        {
            DataTable dt = new DataTable("VirtualDirectories");
            // The column order must match the argument order of Rows.Add below. appactual holds
            // AppRoot, appredirect holds HttpRedirect, apprecode holds AppIsolated and appvirtual
            // holds AppFriendlyName.
            foreach (string column in new[] { "edit_path", "virtualdirectory", "appactual", "appredirect", "apprecode", "appvirtual" })
            {
                dt.Columns.Add(column);
            }
            using (DirectoryEntry root = new DirectoryEntry("IIS://localhost/W3SVC/1/Root"))
            {
                foreach (DirectoryEntry child in root.Children)
                {
                    // Only direct children of site 1's Root are listed. Unset properties become ""
                    // through Convert.ToString.
                    if (child.SchemaClassName == "IIsWebVirtualDir")
                    {
                        dt.Rows.Add(Convert.ToString(child.Properties["Path"].Value), child.Name, Convert.ToString(child.Properties["AppRoot"].Value),
                            Convert.ToString(child.Properties["HttpRedirect"].Value), Convert.ToString(child.Properties["AppIsolated"].Value),
                            Convert.ToString(child.Properties["AppFriendlyName"].Value));
                    }
                }
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            return ds;
        }
    }
}

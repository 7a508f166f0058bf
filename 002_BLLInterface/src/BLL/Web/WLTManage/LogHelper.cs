using System;
using System.IO;

namespace BLL.Web.WLTManage
{
    public class LogHelper
    {
        /// <summary>
        /// 网页管理端的日志目录：站点目录下的 Log（DBUtility.ErrorLog 写入之处）
        /// </summary>
        public static string GetLogPath(object controller)
        {
            // The path depends only on the application base directory, so every controller gets
            // the same folder.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
        }
    }
}

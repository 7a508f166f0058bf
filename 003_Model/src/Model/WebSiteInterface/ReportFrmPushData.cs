using System.Data;

namespace Model.WebSiteInterface
{
    /// <summary>
    /// 报表推送数据
    /// </summary>
    public class ReportFrmPushData
    {
        /// <summary>
        /// 报表行
        /// </summary>
        public DataTable ReportData { get; set; }
    }
}

using System.Collections.Generic;

namespace Model
{
    public partial class JsonClass
    {
        /// <summary>
        /// 金额、数量的零值（字符串）
        /// </summary>
        public const string ZERO = "0";

        /// <summary>
        /// 否（非首次查询）
        /// </summary>
        public const string NO = "0";

        /// <summary>
        /// 每页条数的默认值
        /// </summary>
        public const string PERNUM = "50";

        /// <summary>
        /// 审批人，0.人员编码，1昵称
        /// </summary>
        public class AuditUserList
        {
            /// <summary>
            /// 人员编码
            /// </summary>
            public string UserCode { get; set; }

            /// <summary>
            /// 昵称
            /// </summary>
            public string NickName { get; set; }
        }

        public partial class GetStockReportRootObject
        {
            public List<string> StockFlagStr { get; set; }

            public string SearchYearDateStr { get; set; }
        }
    }
}

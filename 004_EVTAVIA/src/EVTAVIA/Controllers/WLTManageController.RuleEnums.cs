/*
 * Declares two enums nested in WLTManageController: the kinds of operation on a rule, and the
 * commission types, whose Description attributes carry their display text.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// Add is pinned to 1, so Edit, CopyRuleOnly and CopyRuleOfGoodsRule become 2, 3 and 4; no
        /// member is 0, so an unset default value matches none of them.
        /// </summary>
        public enum RuleOperationType
        {
            Add = 1,
            Edit,
            CopyRuleOnly,
            CopyRuleOfGoodsRule
        }

        /// <summary>
        /// 提成类型
        /// </summary>
        public enum PercentageTypeEnum
        {
            /// <summary>
            /// 无
            /// </summary>
            [Description("无")]
            Nothing = 0,

            /// <summary>
            /// 销售提成
            /// </summary>
            [Description("销售提成")]
            Sale = 1,

            /// <summary>
            /// 配送提成
            /// </summary>
            [Description("配送提成")]
            Delivery = 2,

            /// <summary>
            /// 跟车提成
            /// </summary>
            [Description("跟车提成")]
            CarFollowing = 3
        }
    }
}

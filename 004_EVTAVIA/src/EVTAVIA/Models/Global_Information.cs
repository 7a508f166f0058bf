using System.Web;
using DBUtility;
using System.Web.Security;
using EVTAVIA.Models.WebModel;

namespace EVTAVIA.Models
{
    public class GlobalInformation
    {



    }
    /// <summary>
    /// Regcode holds either a verification code or an account ID, depending on the caller.
    /// </summary>
    public class RegisterStatusModel
    {
        /// <summary>
        /// 验证码 或 账套ID
        /// </summary>
        public string Regcode { get; set; }
        /// <summary>
        /// 验证码信息
        /// </summary>
        public string Regmess { get; set; }
    }
    public class RalmevelSystemDataModel
    {
        /// <summary>
        /// RequestData is left as object because its shape depends on the Method named in the same
        /// request.
        /// </summary>
        public class PublicParm
        {
            /// <summary>
            /// 方法
            /// </summary>
            public string Method { get; set; }
            /// <summary>
            /// 时间
            /// </summary>
            public string Date { get; set; }
            /// <summary>
            /// 令牌
            /// </summary>
            public string Token { get; set; }
            /// <summary>
            /// 请求数据(对象，根据传入的方法来判断)
            /// </summary>
            public object RequestData { get; set; }
        }
        /// <summary>
        /// Same envelope as PublicParm without Method; the web path picks the handler by other
        /// means.
        /// </summary>
        public class WebPublicParm
        {
            /// <summary>
            /// 时间
            /// </summary>
            public string Date { get; set; }
            /// <summary>
            /// 令牌
            /// </summary>
            public string Token { get; set; }
            /// <summary>
            /// 请求数据(对象，根据传入的方法来判断)
            /// </summary>
            public object RequestData { get; set; }
        }
    }
}

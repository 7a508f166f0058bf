using System;

namespace Model.Web_Query
{
    /// <summary>
    /// 注册列表的查询：电话号码、身份证、号牌号码、证件号码
    /// </summary>
    public class GetRegisterModel
    {
        public string BillNumCodeOrName { get; set; }
        public string UserName { get; set; }
        public string CardNo { get; set; }
        public string FRAMENO { get; set; }
    }

    /// <summary>
    /// 设备解绑
    /// </summary>
    public class UnboundModel
    {
        public string BillNumberId { get; set; }
        public string GDeviceId { get; set; }
        public string LoginName { get; set; }
        public string ServiceDeviceID { get; set; }
    }

    public class BackServerDeviceList
    {
        /// <summary>
        /// Spelled GDEVICEID, unlike GDeviceId in UnboundModel. The JSON keys differ accordingly.
        /// </summary>
        public string GDEVICEID { get; set; }
    }

    /// <summary>
    /// 注册服务器上的设备：最后活动时间、版本（0 公共版，其余专业版）
    /// </summary>
    public class BackServerDeviceListModel : BackServerDeviceList
    {
        /// <summary>
        /// ACTIVETIME is a non-nullable DateTime. An absent value becomes DateTime.MinValue.
        /// </summary>
        public DateTime ACTIVETIME { get; set; }
        /// <summary>
        /// An absent value defaults to 0, which the comment above reads as the public version.
        /// </summary>
        public int WLTTYPE { get; set; }
    }

    /// <summary>
    /// 设备操作请求（1010）：硬件信息、密钥、公司令牌、单号
    /// </summary>
    public class SubmitDeviceOperateModel
    {
        public string GUID { get; set; }
        public string SECRETKEY { get; set; }
        public string COMPANYTOKEN { get; set; }
        public string ORDERCODE { get; set; }
    }

    /// <summary>
    /// 注册服务器的应答：ResultCode 为 "1" 时成功
    /// </summary>
    public class ServiceRequestOfResBack<T>
    {
        /// <summary>
        /// ResultCode is a string, so the "1" is a text value, not a number.
        /// </summary>
        public string ResultCode { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// ResultData is default(T) when the key is missing, which is null for reference types.
        /// </summary>
        public T ResultData { get; set; }
    }

    /// <summary>
    /// 设备操作的结果：More 为 "1" 公安版，"0" 公共版
    /// </summary>
    public class BackDeviceOperateModel
    {
        /// <summary>
        /// Values other than "1" and "0" are not covered by the comment above.
        /// </summary>
        public string More { get; set; }
        public string Message { get; set; }
    }
}

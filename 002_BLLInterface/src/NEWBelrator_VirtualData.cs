using static Model.JsonClass;
using System;
using App.Singletons;

namespace BLL.Interface
{
    /// <summary>
    /// 注册入口
    /// </summary>
    public class NEWBelrator_VirtualData : BaseInterfaceBLL
    {
        /// <summary>
        /// The other members forward to this object unchanged. The exception is GetZTCode, which
        /// goes through InstanceHolder1173.
        /// </summary>
        private readonly DBUtility.PhoneInterface.NEWBelrator_VirtualData dal = new DBUtility.PhoneInterface.NEWBelrator_VirtualData();

        /// <summary>
        /// 注册构造函数
        /// </summary>
        public NEWBelrator_VirtualData()
        { }

        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="DbName">数据库名</param>
        /// <param name="DeviceID">设备ID</param>
        /// <param name="LoginID">登录ID</param>
        /// <param name="LoginName">登录名</param>
        /// <param name="VirtualName">加密后的数据</param>
        /// <returns>返回版本类型编码</returns>
        public string Register(string DbName, string DeviceID, string LoginID, string LoginName, string VirtualName)
        {
            return dal.Register(DbName, DeviceID, LoginID, LoginName, VirtualName);
        }

        /// <summary>
        /// 获得版本类型编码
        /// </summary>
        /// <param name="DbName">数据库名</param>
        /// <param name="VirualPathName">离线库验证字符串</param>
        /// <returns>版本类型编码</returns>
        public string GetZTCode(string DbName, string VirualPathName)
        {
            // Passes this instance on rather than calling dal directly.
            return InstanceHolder1173.Call(this, DbName, VirualPathName);
        }

        /// <summary>
        /// 系统设备和用户验证及激活
        /// </summary>
        /// <param name="DbName">数据库名</param>
        /// <param name="EditionName">版本类型名称</param>
        /// <param name="VirualPathName">离线库验证字符串</param>
        /// <returns>返回列表页面实体对象</returns>
        public ReturnList ActivateBelratorProduct(string DbName, string EditionName, string VirualPathName)
        {
            return dal.ActivateBelratorProduct(DbName, EditionName, VirualPathName);
        }

        /// <summary>
        /// 设备 ,人数检查
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <param name="VirualPathName">离线库验证字符串</param>
        public void ServiceDeviceNumberOfUsersCheck(string DbName, string VirualPathName)
        {
            // Returns nothing, so a failed check can reach the caller only as an exception or
            // through state the data layer changes.
            dal.ServiceDeviceNumberOfUsersCheck(DbName, VirualPathName);
        }

        /// <summary>
        /// 第三方推送机构OA
        /// </summary>
        /// <param name="model">离线库验证字符串</param>
        /// <param name="VirtualName">数据库名称</param>
        /// <returns>成功返回true,失败返回false</returns>
        public bool SubmitPhoneInfo(SubmitPhoneInfoObject model, string VirtualName)
        {
            return dal.SubmitPhoneInfo(model, VirtualName);
        }

        /// <summary>
        /// PDA登录时的验证
        /// </summary>
        /// <param name="model">解密后的对象</param>
        /// <param name="VirtualName">加密后的验证字符串</param>
        /// <returns>返回json</returns>
        public RALMEVEL.HashObject.HashObject PDAChecked(PDACheckedModel model, string VirtualName)
        {
            try
            {
                // The data-layer result becomes the payload of a QueryS message unchanged.
                return JosnMessage.JSONmessage(PromptMessage.QueryS, "", "", dal.PDAChecked(model, VirtualName));
            }
            catch (Exception e)
            {
                // The exception detail is logged under PromptMessage.PDACLE before the reply is
                // built.
                ErrorLogger.Call(ErrorMessageBuilder.Call(PromptMessage.PDACLE, ExceptionFormatter.Invoke(e)));

                // A failure carries the error status. The payload here is an empty string, not an
                // object.
                return JosnMessage.JSONmessage(LogicState.错误, Holder055.Invoke(e), PromptMessage.PDAIE, "");
            }
        }
    }
}

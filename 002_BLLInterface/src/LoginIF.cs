using App.Singletons;

namespace BLL.Interface
{
    /// <summary>
    /// 界面登录
    /// </summary>
    public class LoginIF : BaseInterfaceBLL
    {
        /// <summary>
        /// One data-access object per LoginIF. Every method except IsLoginUser passes straight to
        /// it and adds no checks.
        /// </summary>
        private readonly DBUtility.PhoneInterface.LoginIF dal = new DBUtility.PhoneInterface.LoginIF();

        public LoginIF()
        { }

        /// <summary>
        /// 检查是否可登录
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <param name="UserID">网络客户编号</param>
        /// <param name="PassWord">网络客户密码</param>
        /// <returns>是否可登录 </returns>
        public bool GetLogin(string DbName, string UserID, string PassWord)
        {
            return dal.GetLogin(DbName, UserID, PassWord);
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <param name="userid">网络客户编号</param>
        /// <param name="oldpwd">原始密码</param>
        /// <param name="newpwd">新密码</param>
        /// <returns>成功返回true  失败返回提示原因</returns>
        public string UpdatePassword(string DbName, string userid, string oldpwd, string newpwd)
        {
            // The result is text, not a bool. Per the summary it is true on success and a reason
            // otherwise, so callers compare the string.
            return dal.UpdatePassword(DbName, userid, oldpwd, newpwd);
        }

        /// <summary>
        /// 判断登录时间是否大于软,出,入,盈亏调整单日期
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <param name="EditionName">版本类型</param>
        /// <param name="userid">网络客户编号</param>
        /// <param name="billDate">单据日期（servertime）</param>
        /// <param name="msg">返回找到单据</param>
        /// <returns>大于最后单据 返回true 小于返回false</returns>
        public bool LoginTime(string DbName, string EditionName, string userid, string billDate, ref string msg)
        {
            // msg is passed by ref so the data layer can hand back the bill it found.
            return dal.LoginTime(DbName, EditionName, userid, billDate, ref msg);
        }

        /// <summary>
        /// 判断是否引用了实体号
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <returns>是否引用了实体号</returns>
        public bool BillNameGrasp(string DbName)
        {
            return dal.BillNameGrasp(DbName);
        }

        /// <summary>
        /// 判断是否为此账号登录的用户
        /// </summary>
        /// <param name="mode">json字符串</param>
        /// <returns>true:是待盘点用户，flase:不是待盘点用户</returns>
        public bool IsLoginUser(Model.JsonClass.RootObject mode)
        {
            // Any exception, even one from building the access object, ends as false and is not
            // logged. A data error therefore reads the same as "not this account's user".
            try
            {
                // Unlike the other members, this picks its data-access object from mode on each
                // call instead of using dal.
                DBUtility.PhoneInterface.BasePhoneInterface herat = InstanceHolder1132.Call(ModelJsonConverter.Invoke(mode));

                return LoginUserChecker.Invoke(herat, mode);
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }
}

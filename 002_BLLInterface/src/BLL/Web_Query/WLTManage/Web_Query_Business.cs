namespace BLL.Web_Query.WLTManage
{
    /// <summary>
    /// 网页查询的当前用户：取自控制器（BaseController）从登录票据读出的成员
    /// </summary>
    public class Web_Query_Business
    {
        /// <summary>
        /// 客户端版本（登录的版本名）
        /// </summary>
        public static string GetBaseName(object controller)
        {
            return ((dynamic)controller).EditionName;
        }

        /// <summary>
        /// 派单设备：本次登录的标识（票据的 32 位 GUID）
        /// </summary>
        public static string GetDispatchEquipment(object controller)
        {
            return ((dynamic)controller).TypeUseruuID;
        }
    }
}

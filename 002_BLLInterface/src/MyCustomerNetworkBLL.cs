namespace BLL.Interface
{
    /// <summary>
    /// 我的客户方法
    /// </summary>
    public class MyCustomerNetworkBLL : BaseInterfaceBLL
    {
        /// <summary>
        /// Both methods pass straight through to this data-access object with no validation here.
        /// </summary>
        private readonly DBUtility.PhoneInterface.MyCustomerNetworkDB dal = new DBUtility.PhoneInterface.MyCustomerNetworkDB();

        public MyCustomerNetworkBLL()
        { }

        /// <summary>
        /// 增加一条MyCustomerNetwork数据
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <param name="model">拜访客户对象</param>
        /// <returns>成功则返回0</returns>
        public int Add(string DbName, Model.MyCustomerNetwork model)
        {
            // The summary documents 0 as success, so a nonzero value is the failure case for
            // callers.
            return dal.Add(DbName, model);
        }

        /// <summary>
        /// 沟通形式记录表
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <param name="model">客户沟通记录对象</param>
        /// <returns>成功则返回0</returns>
        public int MyCustomerCommunicateAdd(string DbName, Model.MyCustomerCommunicate model)
        {
            return dal.MyCustomerCommunicateAdd(DbName, model);
        }
    }
}

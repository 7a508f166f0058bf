/*
 * Holds one shared DAL instance for adding a daily record and listing records. Both operations
 * pass a database name straight through, and the list operation converts the query result into
 * Model.Daily objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace BLL.Interface
{
    /// <summary>
    /// 手机工作日报 业务逻辑
    /// </summary>
    public partial class Daily:BaseInterfaceBLL 
    {
        private readonly DBUtility.PhoneInterface.Daily dal = new DBUtility.PhoneInterface.Daily();

        /// <summary>
        /// 构造方法
        /// </summary>
        public Daily()
        {
        }

        public int Add(String DbName, Model.Daily model)
        {
            return dal.Add(DbName, model);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Model.Daily>
            GetModelList(String DbName, string strWhere)
        {
            DataSet ds = dal.GetList(DbName, strWhere);
            // Only the first table of the returned set is converted.
            return DataTableToList(ds.Tables[0]);
        }
    }
}

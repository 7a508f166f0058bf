/*
 * Part of the Plan class. It adds PDA plan records and reads them back as Model.Plan lists, and
 * hands all database work to one DBUtility.PhoneInterface.Plan instance.
 */
using static Model.JsonClass;
using System.Collections.Generic;
using System.Data;

namespace BLL.Interface
{
    /// <summary>
    /// PDA计划单
    /// </summary>
    public partial class Plan : BaseInterfaceBLL
    {
        /// <summary>
        /// One data-access object per Plan instance, shared by both methods.
        /// </summary>
        private readonly DBUtility.PhoneInterface.Plan dal = new DBUtility.PhoneInterface.Plan();

        public Plan()
        { }

        /// <summary>
        /// 增加一条PDA计划单数据,(PdaBackByPlanGetPick)
        /// </summary>
        /// <param name="DbName">数据库名</param>
        /// <param name="model">PDA计划单实体类对象</param>
        /// <returns>插入成功返回一 不成功返回零</returns>
        public int Add(string DbName, Model.Plan model)
        {
            // The data layer's count is returned unchanged.
            return dal.Add(DbName, model);
        }

        /// <summary>
        /// 获取从数据库表PdaBackByPlanGetPick中查询的出参数集合
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <param name="strWhere">条件</param>
        /// <returns>查询的数据</returns>
        public List<Model.Plan> GetModelList(string DbName, string strWhere)
        {
            // strWhere is passed through as given.
            DataSet ds = dal.GetList(DbName, strWhere);

            // Only the first table is converted, and a DataSet with no tables makes this index
            // throw.
            return DataTableToList(ds.Tables[0]);
        }
    }
}

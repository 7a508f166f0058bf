namespace BLL.Interface
{
    /// <summary>
    /// 仓位号
    /// </summary>
    public class Pigeon : BaseInterfaceBLL
    {
        /// <summary>
        /// All three members forward DbName and model to this object unchanged and add no checks of
        /// their own.
        /// </summary>
        private readonly DBUtility.PhoneInterface.Pigeon dal = new DBUtility.PhoneInterface.Pigeon();

        public Pigeon()
        { }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <param name="model">仓位备注</param>
        /// <returns>存在返回true 不存在返回false</returns>
        public bool Exists(string DbName, Model.Pigeon model)
        {
            // Duplicates can be avoided only by calling this before AddPigeon, because AddPigeon
            // here does not consult it.
            return dal.Exists(DbName, model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <param name="model">仓位备注</param>
        /// <returns>更新成功返回true 更新失败返回false</returns>
        public bool Update(string DbName, Model.Pigeon model)
        {
            return dal.Update(DbName, model);
        }

        /// <summary>
        /// 新增仓位
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <param name="model">仓位备注</param>
        /// <returns>插入成功返回true 插入失败返回false</returns>
        public bool AddPigeon(string DbName, Model.Pigeon model)
        {
            return dal.AddPigeon(DbName, model);
        }
    }
}

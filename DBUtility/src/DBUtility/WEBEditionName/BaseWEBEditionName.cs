using System.Collections.Generic;
using System.Data;
using DBUtility.PhoneInterface;
using Model.Web_Query;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// 网页端按客户端版本（基础库名）的往来通数据：在登录用户的账套库（DbRoute）中执行过程“类名_方法名”
    /// </summary>
    public class BaseWEBEditionName
    {
        private readonly string baseName;

        public BaseWEBEditionName(string baseName)
        {
            this.baseName = baseName;
        }

        /// <summary>
        /// 提交对账客户；成功时为 "1"
        /// </summary>
        public string UpdateCustomerInfo(List<UpdateCustomerModel> TableList, object dispatchEquipment, string logPath, string baseName)
        {
            // The baseName argument, not the one given to the constructor, is sent as BaseName.
            return PhoneProcedure.Text(PhoneProcedure.Run(DbRoute.DBName, "BaseWEBEditionName_UpdateCustomerInfo", "TableList", TableList, "DispatchEquipment", dispatchEquipment, "BaseName", baseName));
        }

        /// <summary>
        /// 往来通采集数据；totalCount 为总条数（第二个结果集）
        /// </summary>
        public DataTable GetCollectionData(GetCollectionModel model, string logPath, ref int totalCount)
        {
            // Here BaseName is the value given to the constructor.
            DataSet ds = PhoneProcedure.RunModel(DbRoute.DBName, "BaseWEBEditionName_GetCollectionData", model, "BaseName", baseName);
            // Text that does not parse as an integer gives 0, and the fallback "0" gives 0 as
            // well.
            totalCount = int.TryParse(PhoneProcedure.Second(ds, "0"), out totalCount) ? totalCount : 0;
            return PhoneProcedure.Table(ds);
        }
    }
}

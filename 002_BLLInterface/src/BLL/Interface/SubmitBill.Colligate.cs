using DBUtility.PhoneInterface;
using System.Data;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>
    /// 综合销售对账：账套数据库的过程 SubmitBill_方法名
    /// </summary>
    public partial class SubmitBill
    {
        /// <summary>
        /// 生成该拆分类型的销售总单；成功返回 "true"，并给出应收、单据簿号、日志说明和是否车销
        /// </summary>
        public string ColligateSaleVal(RootObject back, string MoveTypeName, out string ProducecTmpVal, out string billBookNum, out string logNote, out bool IsStockCar, string ListCount, string BillCount)
        {
            DataSet ds = PhoneProcedure.RunModel(back.DbName, "SubmitBill_ColligateSaleVal", back, "MoveTypeName", MoveTypeName, "ListCount", ListCount, "BillCount", BillCount);
            ProducecTmpVal = PhoneProcedure.Column(ds, "ProducecTmpVal");
            billBookNum = PhoneProcedure.Column(ds, "billBookNum");
            logNote = PhoneProcedure.Column(ds, "logNote");
            // Any value other than "0", including an empty one, sets IsStockCar to true.
            IsStockCar = PhoneProcedure.Column(ds, "IsStockCar") != "0";
            // The out values are filled before the success check, so they carry whatever the
            // procedure returned even when the result is "false".
            return PhoneProcedure.Ok(ds) ? "true" : "false";
        }

        /// <summary>
        /// 该拆分类型的销售合计
        /// </summary>
        public string ColligateSaleCount(RootObject back, string MoveTypeName)
        {
            return PhoneProcedure.Text(PhoneProcedure.RunModel(back.DbName, "SubmitBill_ColligateSaleCount", back, "MoveTypeName", MoveTypeName));
        }
    }
}

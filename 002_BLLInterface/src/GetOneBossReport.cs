/*
 * Builds finance report data for an account set through the phone-interface layer that
 * BaseInterfaceBLL resolves from each request model. GetBTypeWaitBillGatherList returns the
 * supplier payable table directly, but first checks per-organisation configuration and can return
 * an empty table without querying. The balance sheet and income statement methods each read a
 * two-table DataSet. They copy named summary values from the first row of the first table into a
 * JSON object and attach the second table as the data list. Every method catches its own
 * exceptions, logs them and returns an empty or partly filled result.
 */
using System;
using System.Data;
using RALMEVEL.ConstVar;
using Model;
using RALMEVEL.HashObject;

namespace BLL.Interface
{
    /// <summary>
    /// Boss一号报表
    /// </summary>
    public class GetOneBossReport
    {
        /// <summary>
        /// Each name is both the column read from the report's first table and the key written into
        /// the returned JSON object, so renaming one changes both.
        /// </summary>
        private const string BalanceSheetField1 = "BalanceSheetField1";
        private const string BalanceSheetField2 = "BalanceSheetField2";
        private const string IncomeStatementField1 = "IncomeStatementField1";
        private const string IncomeStatementField2 = "IncomeStatementField2";
        private const string IncomeStatementField3 = "IncomeStatementField3";
        private const string IncomeStatementField4 = "IncomeStatementField4";
        private const string IncomeStatementField5 = "IncomeStatementField5";
        private const string IncomeStatementField6 = "IncomeStatementField6";

        /// <summary>
        /// 获取采购应付款(BType.ASPx 供应商待结算数据)
        /// </summary>
        /// <param name="Model">模型</param>
        /// <returns>往来款表</returns>
        public DataTable GetBTypeWaitBillGatherList(Model.JsonClass.GetBossOneReport Model)
        {
            const string Method = "GetBossReport";
            try
            {
                DBUtility.PhoneInterface.BasePhoneInterface PhoneInterFace = BaseInterfaceBLL.GetPhoneInterface(BaseInterfaceBLL.GetConnectionInfo(Model));

                // Both settings are looked up under a key made of a prefix plus the trimmed
                // OrgName, so each organisation has its own flag and file value.
                string StrFlag = SysConfigService.GetDBValue(InterfaceConfigPath.Path, InterfaceConfigPath.ConstAppSettings, GraspBillType.GraspExcelFlag+ Model.OrgName.Trim());
                string StrExcelFile = SysConfigService.GetDBValue(InterfaceConfigPath.Path, InterfaceConfigPath.ConstAppSettings, GraspBillType.GraspExcelFile + Model.OrgName.Trim());
                string FileFilter = "1900" + StrExcelFile;
                // A non-numeric flag makes Convert.ToInt16 throw, and the catch turns that into an
                // empty table.
                if (Convert.ToInt16(StrFlag) == (int)ExecutionFlag.Yese)
                {
                    FileFilter = Model.JsonFile;
                }
                // When the flag is on, FileFilter is JsonFile itself, so the match holds and the
                // query is skipped unless JsonFile has surrounding spaces. When the flag is off
                // and the configured file is "A", the query is skipped only for JsonFile "1900A".
                if (String.Compare(Model.JsonFile.Trim(), FileFilter) == 0)
                {
                    return new DataTable();
                }

                // OrgName is passed untrimmed here, unlike in the configuration keys above.
                return PhoneInterFace.GetBTypeWaitBillGatherList(Model.OrgName, Model.DateBegin, Model.DateEnd);
            }
            catch (Exception err)
            {
                RALMEVEL.Log4NetService.Log4NetService.Error(Method + err.Message);
                return new DataTable();
            }
        }
        /// <summary>
        /// 获取资产负债表
        /// </summary>
        /// <param name="model">帐套、开始日期、截止日期</param>
        /// <returns>资产负债表</returns>
        public HashObject GetBalanceSheetReport(Model.JsonClass.GetBalanceSheetReport model)
        {
            HashObject ConnectionInfo = ReturnJson.ReturnJosnObject();
            try
            {
                DBUtility.PhoneInterface.BasePhoneInterface PhoneInterFace = BaseInterfaceBLL.GetPhoneInterface(BaseInterfaceBLL.GetConnectionInfo(model));
                DataSet Ds = PhoneInterFace.GetBllanceSheetReport(model);
                // Only row 0 of table 0 is read, and a missing table or row throws. Because
                // ConnectionInfo was created outside the try, any values added before the failure
                // are returned by the catch.
                ConnectionInfo.Add(BalanceSheetField1, Ds.Tables[0].Rows[0][BalanceSheetField1].ToString());
                ConnectionInfo.Add(BalanceSheetField2, Ds.Tables[0].Rows[0][BalanceSheetField2].ToString());
                // Table 1 supplies the detail rows under the standard data key.
                ConnectionInfo.Add(ReturnJson.GetData, Ds.Tables[1]);
                return ReturnJson.ReturnLimitDataJson(RALMEVEL.ErrCode.ErrCodeEnum.OK.GetHashCode(), RALMEVEL.ErrCode.ErrCodeEnum.OK.ToDescription(), "", "", ConnectionInfo);
            }
            catch (Exception err)
            {
                RALMEVEL.Log4NetService.Log4NetService.Error(RALMEVEL.ErrCode.ErrCodeEnum.NotFindData.GetHashCode() + err.Message);
                // The failure answer still carries the OK code, and the NotFindReceipt description
                // is what distinguishes it.
                return ReturnJson.ReturnLimitDataJson(RALMEVEL.ErrCode.ErrCodeEnum.OK.GetHashCode(), RALMEVEL.ErrCode.ErrCodeEnum.NotFindReceipt.ToDescription(), "", "", ConnectionInfo);
            }
        }
        /// <summary>
        /// 获取损益表
        /// </summary>
        /// <param name="model">帐套、开始日期、截止日期</param>
        /// <returns>损益表</returns>
        public HashObject GetIncomeStatementReport(Model.JsonClass.GetIncomeStatementReport model)
        {
            HashObject ConnectionInfo = ReturnJson.ReturnJosnObject();
            try
            {
                DBUtility.PhoneInterface.BasePhoneInterface PhoneInterFace = BaseInterfaceBLL.GetPhoneInterface(BaseInterfaceBLL.GetConnectionInfo(model));
                DataSet Ds = PhoneInterFace.GetIncomeStatementReport(model);
                // This follows the balance sheet layout: six summary values come from the first
                // row of table 0, then table 1 is added as the data list.
                ConnectionInfo.Add(IncomeStatementField1, Ds.Tables[0].Rows[0][IncomeStatementField1].ToString());
                ConnectionInfo.Add(IncomeStatementField2, Ds.Tables[0].Rows[0][IncomeStatementField2].ToString());
                ConnectionInfo.Add(IncomeStatementField3, Ds.Tables[0].Rows[0][IncomeStatementField3].ToString());
                ConnectionInfo.Add(IncomeStatementField4, Ds.Tables[0].Rows[0][IncomeStatementField4].ToString());
                ConnectionInfo.Add(IncomeStatementField5, Ds.Tables[0].Rows[0][IncomeStatementField5].ToString());
                ConnectionInfo.Add(IncomeStatementField6, Ds.Tables[0].Rows[0][IncomeStatementField6].ToString());
                ConnectionInfo.Add(ReturnJson.GetData, Ds.Tables[1]);

                return ReturnJson.ReturnLimitDataJson(RALMEVEL.ErrCode.ErrCodeEnum.OK.GetHashCode(), RALMEVEL.ErrCode.ErrCodeEnum.OK.ToDescription(), "", "", ConnectionInfo);
            }
            catch (Exception err)
            {
                RALMEVEL.Log4NetService.Log4NetService.Error(RALMEVEL.ErrCode.ErrCodeEnum.NotFindData.GetHashCode() + "是" + err.Message);
                return ReturnJson.ReturnLimitDataJson(RALMEVEL.ErrCode.ErrCodeEnum.OK.GetHashCode(), RALMEVEL.ErrCode.ErrCodeEnum.NotFindReceipt.ToDescription(), "", "", ConnectionInfo);
            }
        }
    }
}

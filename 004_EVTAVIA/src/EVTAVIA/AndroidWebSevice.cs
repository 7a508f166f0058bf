/*
 * Exposes script-service endpoints that take a JSON string, deserialize it into a request model,
 * hand it to BLL.Interface.Belrator_BillIndex and return the result re-serialized as JSON. The
 * three report endpoints first compare the request's LoginCode with what
 * Model.ShareClass.ReadMyConfig returns for its PrincipalId, and answer with an empty string on a
 * mismatch or on any exception. The upload endpoint skips that comparison and reports failures as
 * a serialized list carrying an error note. A private helper builds per-movement-type daily sale
 * reconciliation rows from a count query and SubmitBill totals, and a private filter rewrites
 * fixed substrings in a value. The class keeps no fields, and each call creates its own BLL
 * objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace EVTAVIA
{
    /// <summary>
    /// AndroidWebSevice 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        public AndroidWebSevice()
        {
        }

        #region 脚本消除
        /// <summary>
        /// 脚本消除
        /// </summary>
        /// <param name="Val"></param>
        /// <returns></returns>
        string FilterVal(string Val)
        {
            // Null or empty input yields an empty string, so the replacement chain below never
            // runs on null.
            if ((object)Val == DBNull.Value) return string.Empty;
            else if (string.IsNullOrEmpty(Val)) return string.Empty;

            // The replacements run in this fixed order, each on the output of the previous one, so
            // reordering them can change the result when one replacement produces text that a
            // later one matches. The first two remove their substrings outright; the rest
            // substitute one fixed token for another.
            string tmpVal = Val;
            tmpVal = tmpVal.Replace("dFattri", "");
            tmpVal = tmpVal.Replace("fcn,c%,", "");
            tmpVal = tmpVal.Replace("onC2ELi7W6", "Xf0u9T0Noh");
            tmpVal = tmpVal.Replace("iLC2BesUj2", "iLC2BesUj2");
            tmpVal = tmpVal.Replace("dreRkU2IkL", "dreRkU2IkL");
            tmpVal = tmpVal.Replace("4RVzJADyuM", "4RVzJADyuM");
            tmpVal = tmpVal.Replace("2w44efjGjj", "2w44efjGjj");
            tmpVal = tmpVal.Replace("mAKL4bEXh0", "xejefnNphQ");
            tmpVal = tmpVal.Replace("PepOZa1vk5", "a7nRCFnCaI");
            tmpVal = tmpVal.Replace("Yqup98NrNf", "EXdVb8gGgK");
            tmpVal = tmpVal.Replace("C1uNNASVao", "CH7peKwVpH");
            tmpVal = tmpVal.Replace("YV2Zodox4r", "etAHD8hRFb");
            tmpVal = tmpVal.Replace("mAlenmCgrZ", "CeRdEcS4qc");
            tmpVal = tmpVal.Replace("96ioVYC1Ty", "BZar7z0EU7");
            tmpVal = tmpVal.Replace("cNAopLN3lR", "OizDdiw9bQ");
            tmpVal = tmpVal.Replace("8kgIT3Zuox", "5WbhcGgZsj");
            tmpVal = tmpVal.Replace("DhlqR5eVlU", "lSwDvY0eHO");

            return tmpVal;
        }
        #endregion

        /// <summary>
        /// 转换销售对账数据
        /// </summary>
        /// <param name="back">表头数据日期：2016.03.22</param>
        /// <returns></returns>
        List<Model.JsonClass.ColligateSaleDlyAccount> ExecProduceColligateSaleData(Model.JsonClass.RootObject back)
        {
            // Builds the sale reconciliation list for the date in back.ZDATE, with one candidate
            // row per movement type. A row is kept only when the count query returns something
            // other than "0". WB answers the count query and SB supplies the totals, and both are
            // created fresh for this call.
            BLL.Interface.Belrator_BillIndex WB = new BLL.Interface.Belrator_BillIndex();
            BLL.Interface.SubmitBill SB = new BLL.Interface.SubmitBill();

            List<Model.JsonClass.ColligateSaleDlyAccount> LogModel = new List<Model.JsonClass.ColligateSaleDlyAccount>();

            List<Model.JsonClass.ColligateBillSplitDataModel> LogBillModel = new List<Model.JsonClass.ColligateBillSplitDataModel>();


            #region 数据分拆
            // The four split models are built in the fixed order BookCarryout, ReserveCarryout,
            // QuotaCarryout, SpotExpress, and that is the order of the returned rows.
            Model.JsonClass.ColligateBillSplitDataModel RowBillModel = new Model.JsonClass.ColligateBillSplitDataModel();



            // DateTime.Parse throws if ZDATE is not a date the current culture can read. Nothing
            // here catches it, so the exception reaches the caller before any row is built.
            RowBillModel.BillDate = DateTime.Parse(back.ZDATE);
            RowBillModel.MoveTypeName = "BookCarryout";


            LogBillModel.Add(RowBillModel);






            // A new instance is needed for each type. Reusing the previous object would put the
            // same reference in the list four times, all ending up as SpotExpress.
            RowBillModel = new Model.JsonClass.ColligateBillSplitDataModel();



            RowBillModel.BillDate = DateTime.Parse(back.ZDATE);
            RowBillModel.MoveTypeName = "ReserveCarryout";


            LogBillModel.Add(RowBillModel);




            RowBillModel = new Model.JsonClass.ColligateBillSplitDataModel();



            RowBillModel.BillDate = DateTime.Parse(back.ZDATE);
            RowBillModel.MoveTypeName = "QuotaCarryout";


            LogBillModel.Add(RowBillModel);




            RowBillModel = new Model.JsonClass.ColligateBillSplitDataModel();



            RowBillModel.BillDate = DateTime.Parse(back.ZDATE);
            RowBillModel.MoveTypeName = "SpotExpress";


            LogBillModel.Add(RowBillModel);

            #endregion





            // Produces between 0 and 4 rows, one for each movement type whose count is not "0".
            foreach (Model.JsonClass.ColligateBillSplitDataModel RowBill in LogBillModel)
            {


                #region 应用类

                // The count comes back as a string, and only the exact text "0" skips the type.
                // The same string is also stored as BillDate and passed twice to ColligateSaleVal.
                string Excute = WB.ColligateSaleListCount(back, RowBill.MoveTypeName);
                if (Excute != "0")
                {






                    string ProducecTmpVal = string.Empty, billBookNum = string.Empty, logNote = string.Empty;

                    bool IsStockCar = true;


                    Model.JsonClass.ColligateSaleDlyAccount LogSubModel = new Model.JsonClass.ColligateSaleDlyAccount();

                    // When ColligateSaleVal returns the string "true", the row uses its out
                    // values; logNote and IsStockCar are filled but not read here. Any other
                    // return falls back to ColligateSaleCount for BillVal.
                    if (SB.ColligateSaleVal(back, RowBill.MoveTypeName, out ProducecTmpVal, out billBookNum, out logNote, out IsStockCar, Excute, Excute) == "true")
                    {


                        LogSubModel.BillDate = Excute;

                        // A null, empty or whitespace bill book number is normalized to "".
                        LogSubModel.BillBookNum = !string.IsNullOrWhiteSpace(billBookNum) ? billBookNum : "";

                        // Example: a ProducecTmpVal of "1200.00" gives a BillVal of
                        // "销售总单：应收1200.00".
                        LogSubModel.BillVal = "销售总单：应收" + ProducecTmpVal;

                        LogSubModel.LogNote = "";
                    }
                    else
                    {
                        LogSubModel.BillDate = Excute;

                        LogSubModel.BillBookNum = "";

                        // Here BillVal is whatever text ColligateSaleCount returns, with no
                        // prefix, so consumers cannot rely on the 应收 prefix being present.
                        LogSubModel.BillVal = SB.ColligateSaleCount(back, RowBill.MoveTypeName);

                        LogSubModel.LogNote = "";

                    }

                    LogModel.Add(LogSubModel);
                }
                #endregion


            }


            return LogModel;

        }




        /// <summary>
        /// Deserializes BelratorValue into UpLoadBtyBcardRootObject, passes it to
        /// Belrator_BillIndex.UpLoadBtyBcard and returns that result serialized. Unlike the report
        /// endpoints, it does not compare LoginCode.
        /// </summary>
        [System.Web.Services.WebMethod(Description = "下载客户单")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        //下载客户单
        public string UpLoadBtyBcard(string BelratorValue)
        {
            // Used only on failure, so the client gets a JSON array instead of the normal result
            // shape.
            List<ReturnValue> ListValue = new List<ReturnValue>();
            try
            {

                Model.JsonClass.UpLoadBtyBcardRootObject backValue = (Model.JsonClass.UpLoadBtyBcardRootObject)Core.Library.ScriptSerialization.JavaScriptObjectDeserialize(BelratorValue, typeof(Model.JsonClass.UpLoadBtyBcardRootObject));

                BLL.Interface.Belrator_BillIndex b_Bill = new BLL.Interface.Belrator_BillIndex();

               

                    return Core.Library.ScriptSerialization.JavaScriptObjectSerialize(b_Bill.UpLoadBtyBcard(backValue));

                
            }
            catch (Exception ex)
            {
                // Any exception, including one from malformed JSON during deserialization, is
                // logged in full and answered with a one-element list whose ErrorNote is set.
                LogOut.ErrorLog(ex.ToString());
                ListValue.Add(new ReturnValue { ErrorNote = "出现异常!" }); ;

                return Core.Library.ScriptSerialization.JavaScriptObjectSerialize(ListValue);
            }



        }




        /// <summary>
        /// Checks the login, then forwards the request together with its MaterialID, MaterialGrpID
        /// and CommodityLevel, which are also passed separately.
        /// </summary>
        [System.Web.Services.WebMethod(Description = "余额数据")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        //余额数据
        public string GetStockARTotalReport(string BelratorValue)
        {

            try
            {
                Model.JsonClass.GetStockARTotalReport backValue = (Model.JsonClass.GetStockARTotalReport)Core.Library.ScriptSerialization.JavaScriptObjectDeserialize(BelratorValue, typeof(Model.JsonClass.GetStockARTotalReport));
                // The LoginCode sent by the client must equal the configured value for PrincipalId
                // exactly, using case-sensitive string equality.
                if (Model.ShareClass.ReadMyConfig(backValue.PrincipalId) != backValue.LoginCode)
                {

                    // Rejection is signalled by an empty string, not JSON. The catch block returns
                    // the same thing, so the client cannot tell a failed login from an error.
                    return "";
                }

                BLL.Interface.Belrator_BillIndex b_Bill = new BLL.Interface.Belrator_BillIndex();

                return Core.Library.ScriptSerialization.JavaScriptObjectSerialize(b_Bill.GetStockARTotalReport(backValue, backValue.MaterialID, backValue.MaterialGrpID, backValue.CommodityLevel));

                
            }
            catch (Exception ex)
            {
                LogOut.ErrorLog(ex.ToString());

                return "";
            }

        }



        /// <summary>
        /// Reuses the GetStockARTotalReport request model and the same login check, then returns
        /// the serialized result of Belrator_BillIndex.GetSaleTotalReport.
        /// </summary>
        [System.Web.Services.WebMethod(Description = "销售数据")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        //销售数据
        public string GetSaleTotalReport(string BelratorValue)
        {

            try
            {
                Model.JsonClass.GetStockARTotalReport backValue = (Model.JsonClass.GetStockARTotalReport)Core.Library.ScriptSerialization.JavaScriptObjectDeserialize(BelratorValue, typeof(Model.JsonClass.GetStockARTotalReport));
                if (Model.ShareClass.ReadMyConfig(backValue.PrincipalId) != backValue.LoginCode)
                {

                    return "";
                }

                BLL.Interface.Belrator_BillIndex b_Bill = new BLL.Interface.Belrator_BillIndex();

                return Core.Library.ScriptSerialization.JavaScriptObjectSerialize(b_Bill.GetSaleTotalReport(backValue));



            }
            catch (Exception ex)
            {

                LogOut.ErrorLog(ex.ToString());
                return "";
            }

        }


        /// <summary>
        /// Deserializes a GetStockReportRootObject, applies the same login check and returns the
        /// serialized result of GetStockAccountReport.
        /// </summary>
        [System.Web.Services.WebMethod(Description = "库存状况报表")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        //库存状况报表
        public string GetStockReport(string BelratorValue)
        {

            try
            {
                Model.JsonClass.GetStockReportRootObject backValue = (Model.JsonClass.GetStockReportRootObject)Core.Library.ScriptSerialization.JavaScriptObjectDeserialize(BelratorValue, typeof(Model.JsonClass.GetStockReportRootObject));

                if (Model.ShareClass.ReadMyConfig(backValue.PrincipalId) != backValue.LoginCode)
                {

                    return "";
                }



                BLL.Interface.Belrator_BillIndex b_Bill = new BLL.Interface.Belrator_BillIndex();

                return Core.Library.ScriptSerialization.JavaScriptObjectSerialize(b_Bill.GetStockAccountReport(backValue));

              


            }
            catch (Exception ex)
            {

                // Errors are logged and reduced to an empty string, the same answer as the
                // rejection path above.
                LogOut.ErrorLog(ex.ToString());
                return "";
            }

        }

        
    }
}

/*
 * Backs the web pages that check customer contact data and manage collection records. Each action
 * returns a WebResResult serialized as JSON text: Code 1 for success, 2 for a refused or failed
 * operation, 0 when a lookup finds nothing, and 6 when an exception was caught, with its message
 * then in Msg. ExistsPhoneNumber queries the database itself through DbContext and picks the
 * customer table from the client's base name. SubmitCustomer and GetCollectionData hand their work
 * to a BaseWEBEditionName built from that same base name. DeleteCollectionInfo removes
 * DailyAccountInfo rows by number with a parameterized command.
 */
using BLL.Web.WLTManage;
using BLL.Web_Query.WLTManage;
using DBUtility;
using DBUtility.WEBEditionName;
using Model.Web_Query;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 往来通对账效果展示界面
    /// </summary>
    public partial class WLTManageController : BaseController
    {
        #region
        /// <summary>
        /// 查询指定电话号码是否存在往来通
        /// </summary>
        /// <param name="TableList"></param>
        /// <returns></returns>
        public string ExistsPhoneNumber(List<Model.Web_Query.UpdateCustomerModel> TableList)
        {
            WebResResult model = new WebResResult();//WEB接口返回Model
            string sql = string.Empty;
            string where = "";
            // disBllClass is used only at the end, to turn the collected records back into a
            // DataTable for Data.
            DispatchBillPubClass disBllClass = new DispatchBillPubClass();
            // Holds at most one record per input row, so its count is the number of input rows
            // that found a match.
            List<RepeatBTypeNameModel> repeatList = new List<RepeatBTypeNameModel>();
            try
            {
                // One connection serves every row of the loop and is released when the using block
                // ends, also when an exception jumps to the catch.
                using (DbContext context = new DbContext(DbRoute.ConnectionString, LogHelper.GetLogPath(this)))//数据源
                {
                    for (int i = 0; i < TableList.Count; i++)
                    {
                        DataTable dt = new DataTable();
                        where = "";
                        // The first character of the base name selects the customer table: "1" and
                        // "0" name two different database-qualified tables, and anything else uses
                        // YY_Customer in the connection's default database. The base name is read
                        // again in every iteration, and an empty one makes Substring throw, which
                        // ends in the catch with Code 6.
                        if (Web_Query_Business.GetBaseName(this).Substring(0, 1).Equals("1"))
                        {
                            // The phone filter is added only for the one province value compared
                            // here. For any other province where stays empty, and the query is
                            // filtered by ExtraWhere alone, or not at all when that is empty or
                            // null too. Doubling single quotes keeps the phone value inside its
                            // SQL string literal.
                            if (TableList[i].Prov == "上海")
                            {
                                where = "WHERE CusContactWayTelphone = '" + (TableList[i].CustomerContactWay ?? string.Empty).Replace("'", "''") + "'";
                            }
                            sql = "SELECT DISTINCT CusName AS BtType,CusContactWayTelphone  FROM cremsbase..YY_Customer " + where + TableList[i].ExtraWhere;
                        }
                        else if (Web_Query_Business.GetBaseName(this).Substring(0, 1).Equals("0"))
                        {
                            if (TableList[i].Prov == "上海")
                            {
                                where = "WHERE CusContactWayTelphone = '" + (TableList[i].CustomerContactWay ?? string.Empty).Replace("'", "''") + "'";
                            }
                            sql = "SELECT DISTINCT CusName AS BtType,CusContactWayTelphone  FROM yyYunYingDB..Customer " + where + TableList[i].ExtraWhere;
                        }
                        else
                        {
                            if (TableList[i].Prov == "上海")
                            {
                                where = "WHERE CusContactWayTelphone = '" + (TableList[i].CustomerContactWay ?? string.Empty).Replace("'", "''") + "'";
                            }
                            sql = "SELECT DISTINCT CusName AS BtType,CusContactWayTelphone  FROM YY_Customer " + where + " " + TableList[i].ExtraWhere;
                        }
                        dt = context.ExecuteDataTable(sql, null, null, null, CommandType.Text);
                        if (dt.Rows.Count > 0)
                        {
                            // CusCode is added so each reported record can be traced back to the
                            // input row that produced it; every result row gets that input row's
                            // CustomerCode.
                            dt.Columns.Add("CusCode", typeof(string));
                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                dt.Rows[j]["CusCode"] = TableList[i].CustomerCode.ToString();
                            }
                            // A JSON round trip turns the DataTable into typed records, matching
                            // columns to RepeatBTypeNameModel properties by name. Only the first
                            // record is kept. Example: input rows A and B, where A's phone matches
                            // three customers and B's none, leave one entry in repeatList and give
                            // Code 1.
                            List<RepeatBTypeNameModel> rowList = JsonConvert.DeserializeObject<List<RepeatBTypeNameModel>>(JsonConvert.SerializeObject(dt));//反序列化类
                            repeatList.Add(rowList[0]);
                        }
                    }
                    // Code 1 carries the collected records as a table; Code 0 means no input row
                    // matched and carries no Data.
                    if (repeatList.Count() > 0)
                    {
                        model.Code = 1;
                        model.Data = disBllClass.ListToDataTable<RepeatBTypeNameModel>(repeatList);
                    }
                    else
                    {
                        model.Code = 0;
                    }
                }
                return JsonConvert.SerializeObject(model);
            }
            catch (Exception ex)
            {
                model.Msg = ex.Message;
                model.Code = 6;//失败
                return JsonConvert.SerializeObject(model);
            }
        }
        #endregion
        #region
        /// <summary>
        /// 对账账户提交
        /// </summary>
        /// <param name="TableList"></param>
        /// <returns></returns>
        public string SubmitCustomer(List<Model.Web_Query.UpdateCustomerModel> TableList)
        {
            WebResResult model = new WebResResult();//WEB接口返回Model
            // The edition object is chosen from the base name, and the same base name is passed
            // again as the last argument of UpdateCustomerInfo.
            BaseWEBEditionName Wel = new BaseWEBEditionName(Web_Query_Business.GetBaseName(this));//客户端版本
            try
            {
                model.Msg = Wel.UpdateCustomerInfo(TableList, Web_Query_Business.GetDispatchEquipment(this), LogHelper.GetLogPath(this), Web_Query_Business.GetBaseName(this));
                // UpdateCustomerInfo reports success with the string "1"; any other string is
                // returned in Msg as the failure text with Code 2.
                if (model.Msg.Equals("1"))
                {
                    model.Code = 1;//成功
                }
                else
                {
                    model.Code = 2;//失败
                }
                return JsonConvert.SerializeObject(model);
            }
            catch (Exception ex)
            {
                model.Msg = ex.Message;
                model.Code = 6;//失败
                return JsonConvert.SerializeObject(model);
            }

        }
        #endregion
        #region
        /// <summary>
        /// 达量采集往来通信展示界面
        /// </summary>
        public ActionResult CollectionInformation()
        {
            return View();
        }
        /// <summary>
        /// 获取往来通界面数据
        /// </summary>
        /// <returns></returns>
        public string GetCollectionData(Model.Web_Query.GetCollectionModel model)
        {
            WebResResult model2 = new WebResResult();//WEB接口返回Model
            // Filled through the ref argument of GetCollectionData and reported in Count alongside
            // the rows in Data.
            int totalCount = 0;//总条数
            try
            {
                DataTable dtResult = new BaseWEBEditionName(Web_Query_Business.GetBaseName(this)).GetCollectionData(model, LogHelper.GetLogPath(this), ref totalCount);
                model2.Code = 1;//成功
                model2.Data = dtResult;//返回数组
                model2.Count = totalCount;//返回总条数
                return JsonConvert.SerializeObject(model2);
            }
            catch (Exception ex)
            {
                model2.Msg = ex.Message.ToString();
                model2.Code = 6;//失败
                return JsonConvert.SerializeObject(model2);
            }
        }
        #endregion
        #region
        /// <summary>
        /// 删除未收回的往来通数据
        /// </summary>
        /// <param name="Nub">要删除的往来通单号</param>
        /// <returns></returns>
        public string DeleteCollectionInfo(string Nub)
        {
            WebResResult model = new WebResResult();//WEB接口返回Model
            string sql = string.Empty;
            try
            {
                // A null or empty number is refused with Code 2 before any connection is opened,
                // so it never reaches the DELETE.
                if (string.IsNullOrEmpty(Nub))
                {
                    model.Msg = "单号不能为空！";
                    model.Code = 2;
                    return JsonConvert.SerializeObject(model);
                }
                // string.Format turns @p{0} into @p0; the number itself is handed to SqlParams
                // instead of being written into the command text.
                sql = string.Format("Delete From DailyAccountInfo Where Nub = @p{0}   ", 0);
                using (DbContext context = new DbContext(DbRoute.ConnectionString, LogHelper.GetLogPath(this)))//数据源
                {
                    SqlParams<string> parameters = new SqlParams<string>(Nub);
                    // A positive affected-row count means at least one record with that number was
                    // removed. Zero, as for a number already deleted, gives Msg "false" and Code
                    // 2.
                    if (context.ExecuteSql(sql, parameters, null, null, null) > 0)
                    {
                        model.Msg = "true";
                        model.Code = 1;//成功
                    }
                    else
                    {
                        model.Msg = "false";
                        model.Code = 2;//失败
                    }
                }
                return JsonConvert.SerializeObject(model);
            }
            catch (Exception ex)
            {
                model.Msg = ex.Message.ToString();
                model.Code = 6;//失败
                return JsonConvert.SerializeObject(model);
            }
        }
        #endregion
    }
}

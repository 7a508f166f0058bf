/*
 * Controller actions that build SQL text from alias fragments and request values, run it through a
 * DbContext and return either a JSON WebResResult or a plain list. SaveWltPrinter writes one
 * printer row as an exists-check followed by update or insert, GetBillHeadDefaultList and
 * GetChildrenTree map each row to a small anonymous object, and GetBilldisplayUserData returns the
 * raw table. Two methods take the database key from QueryBus.DBKEY and two from the request's
 * DBKEY value. A caught exception sets Res to 2 in each JSON action.
 */
using BLL;
using DBUtility;
using Model.Web_Query;
using Model.Web_T_WLTPrinter;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using EVTAVIA.Common;
using EVTAVIA.ViewModels;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// 保存网络收费打印机
        /// </summary>
        public string SaveWltPrinter(WltPrinterModal data)
        {
            WebResResult res = SuccessWebResResult();
            string sql = string.Empty;
            try
            {
                // Only slots 1 to 4 are filled; slot 0 and slots 5 to 20 stay null when the array
                // reaches ConnStrConnect.Html.
                string[] str = new string[21];
                // The fragments form one conditional batch: if a row with the matching PrintNameID
                // exists it is updated, otherwise a row is inserted.
                str[1] = string.Format("IF EXISTS(select PrinterNo from Web_T_WLTPrinter WHERE PrintNameID='{0}') ", data);
                str[2] = string.Format("UPDATE Web_T_WLTPrinter set {0}", data);
                str[3] = "else ";
                str[4] = string.Format("INSERT INTO Web_T_WLTPrinter {0} ", data);
                //执行sql
                sql = ConnStrConnect.Html(str, this);

                using (DbContext db = DbLib.GetDbContext(QueryBus.DBKEY, this))
                {
                    int result = db.ExecuteNonQuery(sql, CommandType.Text);
                    // Any non-negative count, including 0, counts as success; only a negative
                    // return gives Res 0.
                    if (result > -1)
                    {
                        res.Res = 1;
                        res.Message = sm(169);
                    }
                    else
                    {
                        res.Res = 0;
                        res.Message = sm(170);
                    }
                }
            }
            catch (Exception ex)
            {
                // Res 2 marks an exception, distinct from the Res 0 of a negative count, and the
                // exception text goes back to the caller.
                res.Res = 2;
                res.Message = DataConvert.ToString(ex.Message);
                return OutToJson(res);
            }

            return OutToJson(res);
        }

        /// <summary>
        /// 获取默认小票打印机列表
        /// </summary>
        public string GetBillHeadDefaultList(string UserID)
        {
            WebResResult res = SuccessWebResResult();
            string sql = string.Empty;
            List<object> list = new List<object>();
            DataTable dt = new DataTable();
            try
            {
                // Admin status is looked up once, before the query, and decides BillFootID for
                // every row below.
                bool IsAdmin = WLTUser.isAdmin(this, UserID);
                //组装sql
                sql = sqlAlias(250);
                DbContext db = DbLib.GetDbContext(Common.CommFunc.GetRequestString("DBKEY"), this);
                dt = db.GetDataTable(sql, CommandType.Text);
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // BillFootID is a 0/1 flag, not the stored id: admins always get 0, others
                        // get 1 when the row's BillFootID column is non-empty. Content passes the
                        // title wrapped in percent signs, e.g. title Footer gives %Footer%.
                        list.Add(new
                        {
                            BillFootID = IsAdmin ? 0 : (!string.IsNullOrEmpty(DataConvert.ToString(dr[Web_T_BillFoot.BillFootID])) ? 1 : 0),
                            BillFootName = DataConvert.ToString(dr[Web_T_BillFoot.Title]),
                            Content = DataMapperHelper.Html0011("%" + DataConvert.ToString(dr[Web_T_BillFoot.Title]) + "%"),
                        });
                    }
                }
                return OutToJson(res.Join("List", OutToJson(list, IgnoreProperty.CommTime)));
            }
            catch (Exception ex)
            {
                // The list is still returned on failure, so rows added before the exception reach
                // the caller alongside Res 2.
                res.Res = 2;
                res.Message = ShowExp(ex.Message);
                return OutToJson(res.Join("List", OutToJson(list, IgnoreProperty.CommTime)));
            }
        }

        /// <summary>
        /// 多人登录
        /// 获取后代树
        /// </summary>
        /// <param name="TeamID"></param>
        public List<object> GetChildrenTree(string TeamID)
        {
            List<object> ResultList = new List<object>();
            DataTable dt = new DataTable();
            string sql = string.Empty;
            string strTeamIDS = string.Empty;
            // The admin team id uses its own pair of fragments; any other id has single quotes
            // doubled, e.g. A'B becomes A''B, and null stays null.
            if (TeamID == NameList.Admins)
            {
                strTeamIDS = HandleSql(sqlAlias(336) + sqlAlias(337), NameList.Admins);
            }
            else
            {
                strTeamIDS = HandleSql(sqlAlias(338), TeamID == null ? null : TeamID.Replace("'", "''"));
            }

            // Obtained before the try block, so an exception here reaches the caller instead of
            // being logged.
            DbContext db = DbLib.GetDbContext(Common.CommFunc.GetRequestString("DBKEY"), this);
            try
            {
                //递归查询sql
                sql = HandleSql(sqlAlias(339), strTeamIDS);
                dt = db.GetDataTable(sql, CommandType.Text);
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Each user becomes a Text/Value pair: name for display, user number as
                        // value.
                        ResultList.Add(new { Text = DataConvert.ToString(dr[Web_Query_User_MutiUser.u_name]), Value = DataConvert.ToString(dr[Web_Query_User_MutiUser.u_no]) });
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so callers get an empty or partly filled list and cannot
                // tell failure from no data.
                nlog.Error("获取多人登录数据失败："+ex.Message);
            }

            return ResultList;
        }

        /// <summary>
        /// 获取单据显示表单的用户持久化数据
        /// </summary>
        public string GetBilldisplayUserData(string BillType,string UserID)
        {
            string sql = string.Empty;
            WebResResult result = SuccessWebResResult();
            DataTable Listdt = new DataTable();
            try
            {
                //组装sql
                string[] str = new string[5];
                // Fragments alternate with values: fragment, UserID, fragment, BillType, fragment;
                // null values become empty strings and single quotes are doubled.
                str[0] = sqlAlias(52);
                str[1] = (UserID ?? string.Empty).Replace("'", "''");
                str[2] = sqlAlias(53);
                str[3] = (BillType ?? string.Empty).Replace("'", "''");
                str[4] = sqlAlias(54);
                sql = ConnStrConnect.Html(str, this);
                //执行
                using (DbContext db = DbLib.GetDbContext(QueryBus.DBKEY, this))
                {
                    Listdt = db.GetDataTable(sql, CommandType.Text);
                }
                // Res is 1 even when no rows match; the whole table, possibly empty, is added to
                // the result list.
                result.Res = 1;
                result.AddToResultList(Listdt);
                return OutToJson(result);
            }
            catch(Exception ex)
            {
                result.Res = 2;
                result.Message = DataConvert.ToString(ex.Message);
                return OutToJson(result);
            }
        }

    }
}

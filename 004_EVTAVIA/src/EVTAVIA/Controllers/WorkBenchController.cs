/*
 * Serves the workbench pages and their AJAX calls. Listing and drag-sort go through DbHelperSQL
 * helpers with BeginDBConnectionString and LogDBName from the base controller. Visibility and
 * order changes build SQL text, pass values through SqlQuote, and run it with ExecuteSqlDr on
 * PubConstant.ConnectionString. Results return as JSON-encoded strings: "OK"/"ERR" or
 * "Done"/"Fail".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using System.Data;
using System.Web.SessionState;
using System.Web.Security;
using System.Web;
using System.Security.Cryptography;
using System.Web.Routing;
using DBUtility;
namespace EVTAVIA.Controllers
{
    public class WorkBenchController : BaseController
    {
        //
        // GET: /WorkBench/
        public WorkBenchController()
            : base()
        {
        }
        #region 工作台设置相关
        /// <summary>
        /// 工作台设置
        /// </summary>
        /// <returns></returns>
        public ActionResult TableSetting()
        {
            return View();
        }
        /// <summary>
        /// 获取表设置
        /// </summary>
        /// <returns></returns>
        public ActionResult GetTableSet()
        {
            DBUtility.DbHelperSQL dbHelperSQL = new DBUtility.DbHelperSQL(this.BeginDBConnectionString);
            DataTable ResultTable = dbHelperSQL.GetWorkbenchSetList(LogDBName);
            AjaxTableResult<object> table = new AjaxTableResult<object>();
            // The whole table goes into aaData and its row count into iTotalRecords. The
            // serialized text is then passed to Json, so the client receives a JSON string that
            // holds the JSON and must parse it twice.
            table.aaData = ResultTable;
            table.iTotalRecords = ResultTable.Rows.Count;
            return this.Json(JsonConvert.SerializeObject(table));
        }
        /// <summary>
        /// 工作台设置拖动排序
        /// </summary>
        /// <returns></returns>
        public ActionResult TabSetMove(string Num,string Sort,string Numon,string Sorton)
        {
            DBUtility.DbHelperSQL dbHelperSQL = new DBUtility.DbHelperSQL(this.BeginDBConnectionString);
            // The four drag values go to UpdataSetSort as they arrive; a true result answers "OK".
            if (dbHelperSQL.UpdataSetSort(Num,Sort,Numon,Sorton,LogDBName))
            {
                return this.Json("OK");
            }
            return this.Json("ERR");
        }
        /// <summary>
        /// 工作台表显示
        /// </summary>
        /// <returns></returns>
        public ActionResult SetTabSetting()
        {
            return View();
        }
        //将设置记录下来
        [HttpPost]
        public ActionResult SetTabSetings()
        {
            DBUtility.DbHelperSQL dbHelperSQL = new DBUtility.DbHelperSQL(this.BeginDBConnectionString);
            DataTable res = dbHelperSQL.GetWorkbenchShowList(LogDBName);
            // The JSON is built by hand, starting with a fixed "Num" member and an open "Sort"
            // array.
            string json = "{\"Num\":\"Num\",\"Sort\":[";
            int count = 0;
            foreach (DataRow dr in res.Rows)
            {
                count++;
                // An IsHide of 0 is written as true and anything else as false. The cast throws if
                // the column holds DBNull or a non-Int32 value.
                string ishid = ((Int32)dr["IsHide"] == 0) ? "true" : "false";
                // A comma is added only from the second row on. JsonConvert.ToString adds quotes
                // and escapes each value. Bill and BillNumber are both filled from the BillNumber
                // column. Two rows give {"Num":"Num","Sort":[{...},{...}]}.
                string[] strs = {json,(count > 1) ? "," : "","{\"BillNumber\":",JsonConvert.ToString(dr["BillNumber"].ToString()),
                                 ",\"IsHide\":",ishid,
                                 ",\"Bill\":",JsonConvert.ToString(dr["BillNumber"].ToString()),
                                 ",\"BillName\":",JsonConvert.ToString(dr["BillName"].ToString()),
                                 "}"};
                json = string.Concat(strs);
            }
            json = json + "]}";
            return this.Json(json);
        }
        /// <summary>
        /// 更新工作台表设置
        /// </summary>
        /// <returns></returns>
        public ActionResult UpdataSetIshied(string isHide,string BillName)
        {
            DBUtility.DbHelperSQL dbHelperSQL = new DBUtility.DbHelperSQL(DBUtility.PubConstant.ConnectionString, LogDBName);
            // SqlQuote doubles single quotes so each value stays inside its literal, for example
            // O'Neil becomes O''Neil.
            string[] strs = new string[] { "exec Pro_WorkbenchSetHide '", SqlQuote(isHide), "','", SqlQuote(BillName), "'" };
            if (dbHelperSQL.ExecuteSqlDr(string.Concat(strs)) > 0)
            {
                // Only the exact lowercase "true" triggers the copy.
                if (string.Equals(isHide, "true"))
                {
                    DBUtility.DbHelperSQL dbHelper = new DBUtility.DbHelperSQL(DBUtility.PubConstant.ConnectionString, LogDBName);
                    // Existing Com_WorkbenchSet rows for this BillName are deleted, then refilled
                    // from AE_WorkbenchSet in one batch. The row count is ignored, so "OK" is
                    // returned whatever the copy did.
                    string[] strss = new string[] { "Delete from Com_WorkbenchSet Where BillName='", SqlQuote(BillName), "';Insert into Com_WorkbenchSet (UserCode,Bill,BillName,IsHide,BillNumber,Prefix) Select UserCode,Bill,BillName,IsHide,BillNumber,Prefix from AE_WorkbenchSet Where BillName='", SqlQuote(BillName), "'" };
                    int row = dbHelper.ExecuteSqlDr(string.Concat(strss));
                }
                return this.Json("OK");
            }
            return this.Json("ERR");
        }
        #endregion

        #region 生产订单查询相关
        /// <summary>
        /// 生产订单查询
        /// </summary>
        /// <returns></returns>
        public ActionResult WorBenchOrder()
        {
            StreamReader streamReader = new StreamReader(Request.InputStream);
            string json = streamReader.ReadToEnd();            
            // The request body must be a JSON object; JObject.Parse throws on invalid text. If
            // "Order" is missing, the foreach throws.
            JObject val = JObject.Parse(json);           
            StringBuilder returnstr = new StringBuilder();
            int Res = 1;
            foreach (var vaule in val["Order"])
            {
                JToken billNumber = vaule["BillNumber"];
                // RowNo counts from 1 in array order. A missing BillNumber gives null, which
                // concatenates as an empty string. Example:
                // [{"BillNumber":"A1"},{"BillNumber":"B2"}] yields rows 1/A1 and 2/B2.
                returnstr.Append("Insert into Com_WorkbenchOrder (RowNo,BillNumber) values ('" + Res + "','" + SqlQuote(billNumber == null ? null : billNumber.ToString()) + "');");
                Res += 1;
            }
            DBUtility.DbHelperSQL dbHelperSQL = new DBUtility.DbHelperSQL(DBUtility.PubConstant.ConnectionString, LogDBName);
            // All inserts run as one batch, and any positive affected count is reported as "Done".
            if (dbHelperSQL.ExecuteSqlDr(returnstr.ToString()) > 0)
            {
                return this.Json("Done");
            }
            return this.Json("Fail");
        }

        /// <summary>
        /// Null passes through as null, which later concatenates as an empty string.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        
        #endregion
    }
}

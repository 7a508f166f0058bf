using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using BLL.Factory;
using DBUtility;
using DBUtility.PhoneInterface;
using Newtonsoft.Json;
using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    public partial class BaseInterfaceBLL
    {
        /// <summary>
        /// 总行数的初始值
        /// </summary>
        public const int BIGINT = 0;
        public const int ASIntegerZero = 0;
        public const int ASIntegerOne = 1;

        /// <summary>
        /// 总行数列的类型名
        /// </summary>
        public const string ASComma8 = "System.Int32";

        /// <summary>
        /// 请求所属账套的数据访问对象
        /// </summary>
        public static BasePhoneInterface GetPhoneInterface(string connectionInfo)
        {
            // Same rule as MyFactory: JSON text carries the account fields, plain text is the
            // database name.
            return MyFactory.GetBLL_PI(connectionInfo);
        }

        /// <summary>
        /// 请求模型的账套信息（JSON）
        /// </summary>
        public static string GetConnectionInfo(object model)
        {
            // The whole model is serialized. When GetBLL_PI reads it back, Json.NET by default
            // ignores members that BasePhoneInterface lacks.
            return JsonConvert.SerializeObject(model);
        }

        public HashObject ModelHashObject(HashObject seed, string state, string msg, string code, object data)
        {
            return ReturnJson.Result(seed, state, msg, code, data);
        }

        public HashObject CreateJsonReturn(string language, string state, string msg, string code, object data)
        {
            // Unlike ModelHashObject, no seed is passed, so the result always starts from null.
            return ReturnJson.Result(null, state, msg, code, data);
        }

        public HashObject CreateReturnObject()
        {
            return new HashObject();
        }

        public List<ReturnList> ReturnFailResult()
        {
            // A single failure entry whose State is "0" (LogicState.错误).
            return new List<ReturnList> { new ReturnList { State = LogicState.错误, Success = "0", MsgType = "3" } };
        }

        public void ErrBack(string message)
        {
            // The runtime class name is used, so a derived BLL logs under its own name, e.g.
            // "Plan: message".
            ErrorLog.AddDB_Logs(GetType().Name + ": " + message);
        }

        public void SaveLog(string message)
        {
            ErrorLog.AddDB_Logs(GetType().Name + ": " + message);
        }

        public void AddCatchLog(string errorId, string message)
        {
            // errorId is usually one of the HashGlobal ids, giving e.g. "Daily_SubmitDailyData:
            // message".
            ErrorLog.AddDB_Logs(errorId + ": " + message);
        }

        /// <summary>
        /// 页码文本转为页码：不是正整数时为第 1 页
        /// </summary>
        public int DataTableCountPageNum(string pageNum)
        {
            int page;
            // Null, empty, non-numeric, zero, negative or out-of-range text all give page 1; e.g.
            // "3" gives 3, "0" gives 1, "abc" gives 1.
            return int.TryParse(pageNum, out page) && page > 0 ? page : 1;
        }

        /// <summary>
        /// 第 page 页（从 0 开始，每页 NewPageSize 行）
        /// </summary>
        public DataTable DataTableSetPages(DataTable dt, int page)
        {
            return GetPageTable(dt, page);
        }

        public List<Dictionary<string, object>> DictionarySetPages(List<Dictionary<string, object>> list, int page)
        {
            return GetPageTable(list, page);
        }

        /// <summary>
        /// 第 page 页（从 0 开始，每页 OldPageSize 行）
        /// </summary>
        public DataTable YuliuSelect(DataTable dt, int page)
        {
            return GetPageTable(dt, page, OldPageSize);
        }

        public string DataTableToJsonWithJsonNet(DataTable dt)
        {
            return JsonConvert.SerializeObject(dt);
        }

        /// <summary>
        /// 分页查询：在请求的账套数据库（DbName）执行“GetDataQueryActual_模型类名”，第一个结果集为本页，第二个给出总行数
        /// </summary>
        public DataTable GetDataQueryActual(BasePhoneInterface phone, PubInterModel model, ref int rowTotal, int pageSize, int start)
        {
            // The procedure name follows the model's runtime type, so a model of type X calls
            // "GetDataQueryActual_X" and a subclass calls a different procedure. PageSize and
            // StartIndex go along as extra named arguments.
            DataSet ds = PhoneProcedure.RunModel(model.DbName, "GetDataQueryActual_" + model.GetType().Name, model, "PageSize", pageSize, "StartIndex", start);
            DataTable page = PhoneProcedure.Table(ds);
            // rowTotal is assigned only after the page has been read, so an exception leaves the
            // caller's value as it was.
            rowTotal = Convert.ToInt32(PhoneProcedure.Second(ds, page.Rows.Count.ToString()));
            return page;
        }

        /// <summary>
        /// 按列名把行转为实体（同名的可写属性；DBNull 跳过）
        /// </summary>
        protected static List<T> ToList<T>(DataTable dt) where T : new()
        {
            List<T> list = new List<T>();
            foreach (DataRow row in dt.Rows)
            {
                T item = new T();
                foreach (PropertyInfo property in typeof(T).GetProperties())
                {
                    // Column lookup by name ignores case. Properties with no column, read-only
                    // properties and DBNull cells keep the value new T() gave them.
                    if (property.CanWrite && dt.Columns.Contains(property.Name) && row[property.Name] != DBNull.Value)
                    {
                        // Convert.ChangeType cannot target Nullable<T>, so an int? property is
                        // converted to int.
                        Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                        // A cell that cannot convert, e.g. "abc" into an int property, throws and
                        // fails the whole list.
                        property.SetValue(item, Convert.ChangeType(row[property.Name], type), null);
                    }
                }
                list.Add(item);
            }
            return list;
        }
    }

    public partial class Daily
    {
        public List<Model.Daily> DataTableToList(DataTable dt)
        {
            return ToList<Model.Daily>(dt);
        }
    }

    public partial class Plan
    {
        public List<Model.Plan> DataTableToList(DataTable dt)
        {
            return ToList<Model.Plan>(dt);
        }

        /// <summary>
        /// 更新计划（如状态），返回影响的行数
        /// </summary>
        public int Update(Model.Plan model)
        {
            return dal.Update(model);
        }
    }

    public partial class GetPtypeInfoBLL
    {
        /// <summary>
        /// Created once when the type is first initialized and shared by every caller.
        /// </summary>
        private static readonly GetPtypeInfoBLL instance = new GetPtypeInfoBLL();

        public static GetPtypeInfoBLL Instance()
        {
            return instance;
        }

        public string GetDbName(PubInterModel model)
        {
            return model.DbName;
        }

        /// <summary>
        /// 微信号在账套 ztname 中绑定的用户：版本、账套数据库和登录 ID
        /// </summary>
        public void GetDbNameOrLoginID(string WechatID, string ztname, out string EditionName, out string DbName, out string LoginID)
        {
            // A null database name runs the lookup on the site database.
            DataSet ds = PhoneProcedure.Run(null, "GetPtypeInfoBLL_GetDbNameOrLoginID", "WechatID", WechatID, "ZTName", ztname);
            // All three outputs come from the same result set.
            EditionName = PhoneProcedure.Column(ds, "EditionName");
            DbName = PhoneProcedure.Column(ds, "DbName");
            LoginID = PhoneProcedure.Column(ds, "LoginID");
        }
    }

    public partial class SubmitBill
    {
        /// <summary>
        /// 单据所在的账套数据库；查不到时为 DbName
        /// </summary>
        public string CheckDbName(string DbName, string BillNumberID, string BillType, string BillIndexType, string EditionName)
        {
            string name = PhoneProcedure.Text(PhoneProcedure.Run(DbName, "SubmitBill_CheckDbName", "BillNumberID", BillNumberID, "BillType", BillType,
                "BillIndexType", BillIndexType, "EditionName", EditionName));
            // An empty result means the bill was not found, so the caller's DbName is used. A null
            // result is not "" and is returned as is.
            return name == "" ? DbName : name;
        }

        /// <summary>
        /// 记下操作日志（在日志的账套数据库中）
        /// </summary>
        public bool InsertEDLOG(Belrator_LogModel log)
        {
            // A new data access object is built on the log's own DbName, not on the caller's
            // account.
            return DBUtility.PhoneInterface.SubmitBill.GetOpertion(new BasePhoneInterface(log.DbName), log);
        }
    }
}

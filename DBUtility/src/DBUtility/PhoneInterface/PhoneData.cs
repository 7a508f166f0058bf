using System;
using System.Collections.Generic;
using System.Data;
using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    // 以下数据访问类的每个方法执行账套数据库中的存储过程“类名_方法名”（见 PhoneProcedure）；
    // GetList(DbName, strWhere) 按调用方给出的条件查同名表。

    public class Daily
    {
        private static DataSet Run(string DbName, string method, object model, params object[] args)
        {
            // "AddDaily" runs Daily_AddDaily in the database named by the caller.
            return PhoneProcedure.RunModel(DbName, "Daily_" + method, model, args);
        }

        public bool AddDaily(SubmitDailyData model)
        {
            // The database comes from the model itself, so a null model throws.
            return PhoneProcedure.Ok(Run(model.DbName, "AddDaily", model));
        }

        /// <summary>
        /// 第二个结果集给出总数和分页说明（total, pageMsg）
        /// </summary>
        public DataTable GetMyDailyReportOfOneDay(GetMyDailyReportOfOneDay model, ref string total, ref string pageMsg)
        {
            DataSet ds = Run(model.DbName, "GetMyDailyReportOfOneDay", model);
            // total and pageMsg are written only when a second result set has a row and at least
            // two columns. Otherwise they keep their incoming values.
            if (ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0 && ds.Tables[1].Columns.Count > 1)
            {
                total = Convert.ToString(ds.Tables[1].Rows[0][0]);
                pageMsg = Convert.ToString(ds.Tables[1].Rows[0][1]);
            }
            return PhoneProcedure.Table(ds);
        }

        public DataTable GetOtherDailyOfOneDay(GetOtherDailyOfOneDay model)
        {
            return PhoneProcedure.Table(Run(model.DbName, "GetOtherDailyOfOneDay", model));
        }

        /// <summary>
        /// 日报的第一行，列名为键
        /// </summary>
        public HashObject GetOneDailyData(GetOneDailyData model)
        {
            HashObject hash = new HashObject();
            DataTable dt = PhoneProcedure.Table(Run(model.DbName, "GetOneDailyData", model));
            if (dt.Rows.Count > 0)
            {
                foreach (DataColumn column in dt.Columns)
                {
                    // Only the first row is read. An empty result gives an empty HashObject.
                    hash.Add(column.ColumnName, dt.Rows[0][column]);
                }
            }
            return hash;
        }

        public List<Dictionary<string, object>> GetDailyReport(GetDailyReport model)
        {
            return PhoneProcedure.Rows(Run(model.DbName, "GetDailyReport", model));
        }

        public DataTable GetPersonDailyList(GetPersonDailyList model)
        {
            return PhoneProcedure.Table(Run(model.DbName, "GetPersonDailyList", model));
        }

        public int Add(string DbName, Model.Daily model)
        {
            return PhoneProcedure.Number(Run(DbName, "Add", model));
        }

        public DataSet GetList(string DbName, string strWhere)
        {
            // strWhere is appended verbatim after "where".
            return PhoneProcedure.Query(DbName, "select * from Daily where " + strWhere);
        }
    }

    public class Plan
    {
        public int Add(string DbName, Model.Plan model)
        {
            return PhoneProcedure.Number(PhoneProcedure.RunModel(DbName, "Plan_Add", model));
        }

        /// <summary>
        /// 在站点连接串所指的库上更新计划
        /// </summary>
        public int Update(Model.Plan model)
        {
            // Unlike Add, this takes no DbName and passes null.
            return PhoneProcedure.Number(PhoneProcedure.RunModel(null, "Plan_Update", model));
        }

        public DataSet GetList(string DbName, string strWhere)
        {
            // PLAN is a reserved word in T-SQL, hence the brackets.
            return PhoneProcedure.Query(DbName, "select * from [Plan] where " + strWhere);
        }
    }

    public class Pigeon
    {
        public bool Exists(string DbName, Model.Pigeon model)
        {
            return PhoneProcedure.Ok(PhoneProcedure.RunModel(DbName, "Pigeon_Exists", model));
        }

        public bool Update(string DbName, Model.Pigeon model)
        {
            return PhoneProcedure.Ok(PhoneProcedure.RunModel(DbName, "Pigeon_Update", model));
        }

        public bool AddPigeon(string DbName, Model.Pigeon model)
        {
            return PhoneProcedure.Ok(PhoneProcedure.RunModel(DbName, "Pigeon_AddPigeon", model));
        }
    }

    public class MyCustomerNetworkDB
    {
        public int Add(string DbName, Model.MyCustomerNetwork model)
        {
            return PhoneProcedure.Number(PhoneProcedure.RunModel(DbName, "MyCustomerNetworkDB_Add", model));
        }

        public int MyCustomerCommunicateAdd(string DbName, Model.MyCustomerCommunicate model)
        {
            return PhoneProcedure.Number(PhoneProcedure.RunModel(DbName, "MyCustomerNetworkDB_MyCustomerCommunicateAdd", model));
        }
    }

    public class LoginIF
    {
        public bool GetLogin(string DbName, string UserID, string PassWord)
        {
            return PhoneProcedure.Ok(PhoneProcedure.Run(DbName, "LoginIF_GetLogin", "UserID", UserID, "PassWord", PassWord));
        }

        public string UpdatePassword(string DbName, string userid, string oldpwd, string newpwd)
        {
            return PhoneProcedure.Text(PhoneProcedure.Run(DbName, "LoginIF_UpdatePassword", "userid", userid, "oldpwd", oldpwd, "newpwd", newpwd));
        }

        public bool LoginTime(string DbName, string EditionName, string userid, string billDate, ref string msg)
        {
            DataSet ds = PhoneProcedure.Run(DbName, "LoginIF_LoginTime", "EditionName", EditionName, "userid", userid, "billDate", billDate);
            // msg and the success flag are both read from the same result.
            msg = PhoneProcedure.Column(ds, "msg");
            return PhoneProcedure.Ok(ds);
        }

        public bool BillNameGrasp(string DbName)
        {
            return PhoneProcedure.Ok(PhoneProcedure.Run(DbName, "LoginIF_BillNameGrasp"));
        }
    }

    public class NEWBelrator_VirtualData
    {
        public string Register(string DbName, string DeviceID, string LoginID, string LoginName, string VirtualName)
        {
            return PhoneProcedure.Text(PhoneProcedure.Run(DbName, "NEWBelrator_VirtualData_Register", "DeviceID", DeviceID, "LoginID", LoginID, "LoginName", LoginName, "VirtualName", VirtualName));
        }

        public string GetZTCode(string DbName, string VirualPathName)
        {
            return PhoneProcedure.Text(PhoneProcedure.Run(DbName, "NEWBelrator_VirtualData_GetZTCode", "VirualPathName", VirualPathName));
        }

        public ReturnList ActivateBelratorProduct(string DbName, string EditionName, string VirualPathName)
        {
            DataSet ds = PhoneProcedure.Run(DbName, "NEWBelrator_VirtualData_ActivateBelratorProduct", "EditionName", EditionName, "VirualPathName", VirualPathName);
            // The three fields come from the State, Code and Msg columns of the result.
            return new ReturnList { State = PhoneProcedure.Column(ds, "State"), Code = PhoneProcedure.Column(ds, "Code"), Msg = PhoneProcedure.Column(ds, "Msg") };
        }

        public void ServiceDeviceNumberOfUsersCheck(string DbName, string VirualPathName)
        {
            // The result is discarded. Only the procedure's effects, or an exception, reach the
            // caller.
            PhoneProcedure.Run(DbName, "NEWBelrator_VirtualData_ServiceDeviceNumberOfUsersCheck", "VirualPathName", VirualPathName);
        }

        public bool SubmitPhoneInfo(SubmitPhoneInfoObject model, string VirtualName)
        {
            // VirtualName is sent after the model's values. The database comes from model.DbName.
            return PhoneProcedure.Ok(PhoneProcedure.RunModel(model.DbName, "NEWBelrator_VirtualData_SubmitPhoneInfo", model, "VirtualName", VirtualName));
        }

        public DataTable PDAChecked(PDACheckedModel model, string VirtualName)
        {
            return PhoneProcedure.Table(PhoneProcedure.RunModel(model.DbName, "NEWBelrator_VirtualData_PDAChecked", model, "VirtualName", VirtualName));
        }
    }

    public class Belrator_UpLoadImage_Reply
    {
        public List<ReturnList> SubmitPhotoReply(string DbName, string BillID, string LoginID, string LoginName, string Content, string Comment, string ImageTypeID)
        {
            DataSet ds = PhoneProcedure.Run(DbName, "Belrator_UpLoadImage_Reply_SubmitPhotoReply", "BillID", BillID, "LoginID", LoginID, "LoginName", LoginName,
                "Content", Content, "Comment", Comment, "ImageTypeID", ImageTypeID);
            // The list always holds exactly one entry.
            return new List<ReturnList> { new ReturnList { State = PhoneProcedure.Column(ds, "State"), Code = PhoneProcedure.Column(ds, "Code"), Msg = PhoneProcedure.Column(ds, "Msg") } };
        }

        public DataTable GetPhotoReplyList(string DbName, string BillID, string LoginID, string ImageTypeID)
        {
            return PhoneProcedure.Table(PhoneProcedure.Run(DbName, "Belrator_UpLoadImage_Reply_GetPhotoReplyList", "BillID", BillID, "LoginID", LoginID, "ImageTypeID", ImageTypeID));
        }
    }

    /// <summary>
    /// 查询的来源库类型
    /// </summary>
    public enum DTypeEnum
    {
        哈哈
    }

    public class DbTableHttp
    {
        /// <summary>
        /// 在账套数据库上执行查询，timeout 为命令超时秒数
        /// </summary>
        public static DataTable PostHttpToSQLserver(DTypeEnum type, string DbName, string sql, int timeout)
        {
            // timeout is the command timeout in seconds. Only the first result set is returned.
            return PhoneProcedure.Table(PhoneProcedure.Query(DbName, sql, timeout));
        }
    }

    public class DbEnumToList
    {
        /// <summary>
        /// value 为枚举值（数字）时返回其名称，为名称时原样返回，都不是时为空串
        /// </summary>
        public static string EnumToList(Type enumType, string value)
        {
            int number;
            // A defined number returns its name: "1" gives the name whose value is 1.
            // Enum.IsDefined throws if enumType's underlying type is not int.
            if (int.TryParse(value, out number) && Enum.IsDefined(enumType, number))
            {
                return Enum.GetName(enumType, number);
            }
            // Checking for null first avoids the exception Enum.IsDefined throws on null. Name
            // matching is case-sensitive, and undefined numbers or names give "".
            return value != null && Enum.IsDefined(enumType, value) ? value : "";
        }

        /// <summary>
        /// 事件名称，没有时为空串
        /// </summary>
        public static string PostEnumToList(string DbName, string EventID)
        {
            return PhoneProcedure.Text(PhoneProcedure.Run(DbName, "DbEnumToList_PostEnumToList", "EventID", EventID));
        }
    }
}

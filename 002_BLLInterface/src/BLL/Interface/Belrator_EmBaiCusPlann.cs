using System;
using System.Collections.Generic;
using System.Data;
using DBUtility.PhoneInterface;
using Model;
using Model.RalmevelSystemData;
using Newtonsoft.Json;
using RALMEVEL.HashObject;

namespace BLL.Interface
{
    // 客户拜访与版本检测：账套数据库（请求的 DbName；只给出登录人 LXR 时为站点库）的过程“类名_方法名”。

    /// <summary>
    /// 业务员客户拜访计划
    /// </summary>
    public partial class Belrator_EmBaiCusPlann
    {
        /// <summary>
        /// The procedure name is the class prefix plus the method, e.g.
        /// "Belrator_EmBaiCusPlann_GetEmpVisitList".
        /// </summary>
        private static DataTable Run(string DbName, string method, object model, params object[] args)
        {
            return PhoneProcedure.Table(PhoneProcedure.RunModel(DbName, "Belrator_EmBaiCusPlann_" + method, model, args));
        }

        public DataTable GetEmpVisitList(GetEmpVisitDataRootObject model)
        {
            // Runs on the account database named in the request.
            return Run(model.DbName, "GetEmpVisitList", model);
        }

        /// <summary>
        /// 拜访详情：基本信息
        /// </summary>
        public DataTable VisitPlanCusInfo(string LXR, string CusID, string BP_VI_ID)
        {
            // There is no model and no DbName, so only the named arguments reach the site database
            // procedure.
            return Run(null, "VisitPlanCusInfo", null, "LXR", LXR, "CusID", CusID, "BP_VI_ID", BP_VI_ID);
        }

        /// <summary>
        /// 拜访详情：业务动态
        /// </summary>
        public DataTable VisitPlanSaleReport(string LXR, string CusID, string BP_VI_ID, string DateTime, string SDC_ID)
        {
            // DateTime here is a string parameter and goes to the procedure as text, unparsed.
            return Run(null, "VisitPlanSaleReport", null, "LXR", LXR, "CusID", CusID, "BP_VI_ID", BP_VI_ID, "DateTime", DateTime, "SDC_ID", SDC_ID);
        }

        /// <summary>
        /// 拜访详情：拜访计划数据
        /// </summary>
        public DataTable VisitPlanData(string LXR, string CusID, string BP_VI_ID, string WF_STATUS)
        {
            return Run(null, "VisitPlanData", null, "LXR", LXR, "CusID", CusID, "BP_VI_ID", BP_VI_ID, "WF_STATUS", WF_STATUS);
        }
    }

    /// <summary>
    /// 拜访客户
    /// </summary>
    public class Belrator_CustomerDal
    {
        /// <summary>
        /// 当前操作员今日需拜访的客户（分页）
        /// </summary>
        public DataTable GetCustomerList(string LXR, int PageIndex, int PageSize, string cus_name, string Province, string City, string phase, string street_id)
        {
            // Paging values go straight to the procedure; nothing here checks that they are
            // positive.
            return PhoneProcedure.Table(PhoneProcedure.Run(null, "Belrator_CustomerDal_GetCustomerList", "LXR", LXR, "PageIndex", PageIndex, "PageSize", PageSize,
                "cus_name", cus_name, "Province", Province, "City", City, "phase", phase, "street_id", street_id));
        }

        /// <summary>
        /// 无法拜访签到（跳店）
        /// </summary>
        public bool VisitNotSign(VisitNotSign model)
        {
            // Runs on the request's own DbName, unlike the customer list above.
            return PhoneProcedure.Ok(PhoneProcedure.RunModel(model.DbName, "Belrator_CustomerDal_VisitNotSign", model));
        }
    }

    /// <summary>
    /// 终端版本
    /// </summary>
    public class TestVersion
    {
        /// <summary>
        /// 该终端类型的最新版本信息（站点库）
        /// </summary>
        public DataTable Get(string SysType)
        {
            // Runs on the site database; SysType selects the terminal type.
            return PhoneProcedure.Table(PhoneProcedure.Run(null, "TestVersion_Get", "SysType", SysType));
        }
    }

    /// <summary>
    /// 手机端接口的约定值
    /// </summary>
    public class CommonConfigBLL
    {
        /// <summary>
        /// 登录失败时终端收到的令牌
        /// </summary>
        public const string loginTokenErrCode = "-1";

        /// <summary>
        /// 需重新登录
        /// </summary>
        public const string errCode999 = "999";

        public const string faultMessage = "fault";
    }

    public partial class Common
    {
        public static void SystemLogAdd(string message)
        {
            AddLog(message);
        }

        /// <summary>
        /// 接口 name 的异常日志
        /// </summary>
        public static string creOSMErrorLog(string name, Exception e)
        {
            // The exception is appended through its ToString(), so the stack trace is included;
            // e.g. "Login：System.Exception: ...". The separator is a full-width colon.
            return name + "：" + e;
        }

        /// <summary>
        /// 返回给终端的报文：成功与否、代码、提示、明细、数据
        /// </summary>
        public static string retBackRequireMessageBr(bool success, string code, string msg, string detail, string data)
        {
            HashObject result = ReturnJson.Result(null, success, msg, code, data);
            // Detail is added on top of the fields Result already set.
            result.Add("Detail", detail);
            return JsonConvert.SerializeObject(result);
        }
    }

    public partial class LogHelper
    {
        public static void WriteSysLog(string message)
        {
            Error(message);
        }
    }

    /// <summary>
    /// 账套
    /// </summary>
    public partial class TestZT : BaseInterfaceBLL
    {
        private readonly DBUtility.PhoneInterface.TestZT dal = new DBUtility.PhoneInterface.TestZT();

        /// <summary>
        /// 全部账套
        /// </summary>
        public List<Belrator_ZT> GetZTDataBLL()
        {
            // A null code means no filter, so every account set is returned.
            return dal.SelectZTByCode(null);
        }

        /// <summary>
        /// 账套号为 ZTCode 的账套
        /// </summary>
        public List<Belrator_ZT> GetsecondZTDataBLL(string ZTCode)
        {
            return dal.SelectZTByCode(ZTCode);
        }

        /// <summary>
        /// 服务器上是否有该账套；sign 为终端的账套标识
        /// </summary>
        public bool GetsecondZTDataBLL(string ZTCode, string sign)
        {
            // sign does not affect the result; only ZTCode is checked.
            return TestZTBLL(ZTCode);
        }

        public bool TestZTBLL(string ZTCode)
        {
            // Null becomes "" so it is not read as "all account sets" the way GetZTDataBLL reads
            // it. The result is true only when at least one set matches.
            return dal.SelectZTByCode(ZTCode ?? "").Count > 0;
        }

        /// <summary>
        /// 账套的商品资料模板
        /// </summary>
        public string getXls(string DbName)
        {
            return PhoneProcedure.Text(PhoneProcedure.Run(DbName, "TestZT_getXls"));
        }
    }

    /// <summary>
    /// 新增商品信息
    /// </summary>
    public class InsertPtype
    {
        public string PtypeHandle(string Xls, PTypeRootObject model)
        {
            // Runs on model.DatabaseApp rather than on a DbName.
            return PhoneProcedure.Text(PhoneProcedure.RunModel(model.DatabaseApp, "InsertPtype_PtypeHandle", model, "Xls", Xls));
        }
    }
}

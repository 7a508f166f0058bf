using System;
using System.Data;
using DBUtility;
using DBUtility.PhoneInterface;

namespace BLL
{
    // 网页管理端（WLTManage）的业务：SQL Server 上执行登录用户的账套库（DbRoute）或账套库（dbName）的过程“类名_方法名”；
    // 手机号绑定在 MySQL 库（DbHelperMySQL.Connect_CMStr）的表 user_binding_mobile。

    /// <summary>
    /// 设备绑定手机号（MySQL 表 user_binding_mobile：userid、guid、typeid、dbname、bindtime；每个账套中一个用户一条）
    /// </summary>
    public class BLLUserBindingMobile
    {
        /// <summary>
        /// 账套 dbName 中类型为 typeid 的绑定；start 为 Unix 时间（秒）时只取此后的绑定
        /// </summary>
        public static DataTable GetBindingPhoneModeList(string userLogin, string typeid, string start, string dbName)
        {
            using (DbContext db = new DbContext(DbHelperMySQL.Connect_CMStr, dbName))
            {
                // An empty string turns off its filter, so null typeid and start are mapped to ""
                // to match the = '' test. start is seconds since the Unix epoch. Rows come newest
                // first.
                return db.ExecuteDataTable("SELECT userid, guid, typeid, bindtime FROM user_binding_mobile WHERE dbname = @dbname AND (@typeid = '' OR typeid = @typeid)"
                    + " AND (@start = '' OR bindtime >= FROM_UNIXTIME(@start)) ORDER BY bindtime DESC",
                    new { dbname = dbName ?? "", typeid = typeid ?? "", start = start ?? "" }, null, null, CommandType.Text);
            }
        }

        /// <summary>
        /// 保存用户 userid 绑定的手机 guid（已有绑定时改绑）
        /// </summary>
        public static bool UpdBindingPhoneMode(string userLogin, string userid, string guid, string dbName)
        {
            using (DbContext db = new DbContext(DbHelperMySQL.Connect_CMStr, dbName))
            {
                // This relies on a unique key in user_binding_mobile. On a collision the existing
                // row takes the new guid and bind time. typeid is never written here. MySQL
                // reports an updated duplicate as 2 affected rows, so > 0 covers both a new
                // binding and a rebind.
                return db.ExecuteNoQuery("INSERT INTO user_binding_mobile (userid, guid, dbname, bindtime) VALUES (@userid, @guid, @dbname, NOW())"
                    + " ON DUPLICATE KEY UPDATE guid = VALUES(guid), dbname = VALUES(dbname), bindtime = NOW()",
                    new { userid, guid, dbname = dbName }, null) > 0;
            }
        }
    }

    /// <summary>
    /// 用户应用权限
    /// </summary>
    public class BLLUserRights
    {
        /// <summary>
        /// 账套 dbName 中的用户权限一页；count 为总条数（第二个结果集）
        /// </summary>
        public static DataTable SelectUserRightsList(string userLogin, int page, int pagesize, out int count, string keyword, string dbName)
        {
            DataSet ds = PhoneProcedure.Run(dbName, "BLLUserRights_SelectUserRightsList", "userLogin", userLogin, "page", page, "pagesize", pagesize, "Keyword", keyword);
            // The out parameter doubles as the TryParse target. A count that is not numeric ends
            // up as 0.
            count = int.TryParse(PhoneProcedure.Second(ds, "0"), out count) ? count : 0;
            return PhoneProcedure.Table(ds);
        }
    }

    /// <summary>
    /// 用户的系统设置（登录用户的账套库）
    /// </summary>
    public class UserKeyHelper
    {
        public static string GetSystemKey(string user, string key)
        {
            // DbRoute.DBName selects the logged-in user's account-set database.
            return PhoneProcedure.Text(PhoneProcedure.Run(DbRoute.DBName, "UserKeyHelper_GetSystemKey", "user", user, "key", key));
        }
    }

    /// <summary>
    /// 用户的分页基础数据（登录用户的账套库）
    /// </summary>
    public class BasePageHelper
    {
        public static DataTable GetDataTable(string user)
        {
            return PhoneProcedure.Table(PhoneProcedure.Run(DbRoute.DBName, "BasePageHelper_GetDataTable", "user", user));
        }
    }

    public static class AppSysEnum
    {
        /// <summary>
        /// 促销类型
        /// </summary>
        public enum DefEnumeratePromotion
        {
            promoMC
        }
    }

    /// <summary>
    /// 促销计费：选择客户时的列表
    /// </summary>
    public class PromoRebate
    {
        /// <summary>
        /// 客户 btypeid 可选的促销一页；recordCount 为总条数（第二个结果集）
        /// </summary>
        public static DataTable GetPromoEtypeListByBTid(DataTable basePage, string btypeid, string billNid, int pagesize, int page, out int recordCount, string user, string billType, string promoType)
        {
            DataSet ds = PhoneProcedure.Run(DbRoute.DBName, "PromoRebate_GetPromoEtypeListByBTid", "basePage", basePage, "btypeid", btypeid, "billNid", billNid, "pagesize", pagesize,
                "page", page, "user", user, "billType", billType, "promoType", promoType);
            // As in SelectUserRightsList, a total that is not numeric becomes 0.
            recordCount = int.TryParse(PhoneProcedure.Second(ds, "0"), out recordCount) ? recordCount : 0;
            return PhoneProcedure.Table(ds);
        }
    }

    /// <summary>
    /// 客户级别
    /// </summary>
    public class BTypeLevelLogic
    {
        /// <summary>
        /// 级别 typeID 没有被客户引用（可删除）时为 true
        /// </summary>
        public bool IsOrWu_CustomerLevAndBType(string memberId, string typeID)
        {
            return PhoneProcedure.Ok(PhoneProcedure.Run(DbRoute.DBName, "BTypeLevelLogic_IsOrWu_CustomerLevAndBType", "memberId", memberId, "typeID", typeID));
        }
    }

    /// <summary>
    /// 注册信息
    /// </summary>
    public class ManageBLL
    {
        /// <summary>
        /// 保存部门的注册信息，返回影响的行数
        /// </summary>
        public int UpdateRegister(string chjh, string blh, string zzdate, string yzdate, string jdrq, string tjyydate, string jjdate, string jjfl, string cccp, string tmzl, string zzlcode, string DepartmentId)
        {
            return PhoneProcedure.Number(PhoneProcedure.Run(DbRoute.DBName, "ManageBLL_UpdateRegister", "chjh", chjh, "blh", blh, "zzdate", zzdate, "yzdate", yzdate, "jdrq", jdrq,
                "tjyydate", tjyydate, "jjdate", jjdate, "jjfl", jjfl, "cccp", cccp, "tmzl", tmzl, "zzlcode", zzlcode, "DepartmentId", DepartmentId));
        }
    }

    /// <summary>
    /// 基础数据下载的权限
    /// </summary>
    public enum GraspBaseDataEnum
    {
        /// <summary>
        /// The procedure receives the member name ("ProductImg") through type.ToString(), so
        /// renaming a member changes the value it sees.
        /// </summary>
        ProductImg
    }

    public class GraspBaseData
    {
        /// <summary>
        /// 用户可下载的该类基础数据（如商品 PTypeID 的图片）的编号
        /// </summary>
        public int IsAllowDownloadWebProductBaseData(string userId, string depart, GraspBaseDataEnum type, string PTypeID)
        {
            return PhoneProcedure.Number(PhoneProcedure.Run(DbRoute.DBName, "GraspBaseData_IsAllowDownloadWebProductBaseData", "userId", userId, "depart", depart,
                "type", type.ToString(), "PTypeID", PTypeID));
        }
    }

    public class SqlConnHelper
    {
        /// <summary>
        /// 登录用户的账套库的连接串
        /// </summary>
        public static string GetConnectionStr()
        {
            return DbRoute.ConnectionString;
        }
    }

    public class ContextFactory
    {
        /// <summary>
        /// connectionString 所指库的数据访问；userId 为调用的用户
        /// </summary>
        public static DbContext GetStaticDbContext(string connectionString, string userId)
        {
            return new DbContext(connectionString, null);
        }
    }

    public class PublicConstant
    {
        /// <summary>
        /// 管理员的角色标识
        /// </summary>
        public const string AdminRoleMark = "admin";
    }

    public class InterFaceHelper
    {
        /// <summary>
        /// 一次返回的最多行数
        /// </summary>
        public const int Submit_Num = 1000;
    }
}

namespace BLL.Interface
{
    public partial class SubmitBill
    {
        /// <summary>
        /// 记下代收货款的日志（日志的账套库，没有时为站点库）
        /// </summary>
        public bool Belrator_LogFp(Model.JsonClass.Belrator_LogModel model)
        {
            return PhoneProcedure.Ok(PhoneProcedure.RunModel(model.DbName, "SubmitBill_Belrator_LogFp", model));
        }
    }
}

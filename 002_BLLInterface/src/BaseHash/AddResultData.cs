using System;
using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BaseHash
{
    public class AddResultData
    {
        /// <summary>
        /// 把状态、提示、代码和数据写入 hash 并返回它
        /// </summary>
        public static HashObject AddResult(HashObject hash, string state, string msg, string code, object data)
        {
            return ReturnJson.Result(hash, state, msg, code, data);
        }

        public static string CatchErrorMsg(Exception ex)
        {
            // Example: "InvalidOperationException: text", then a new line, then the stack trace.
            return ex.GetType().Name + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
        }

        /// <summary>
        /// 日志写入单据所在的账套数据库
        /// </summary>
        public static void AdduserMain(Belrator_LogModel log, string DbName)
        {
            // This only sets the target database on the caller's model. Nothing is written here.
            log.DbName = DbName;
        }
    }
}

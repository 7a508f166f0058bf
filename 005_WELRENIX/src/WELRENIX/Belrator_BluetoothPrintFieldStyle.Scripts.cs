using System;
using System.IO;
using System.Text;
using DBUtility;

namespace WELRENIX
{
    public partial class Belrator_BluetoothPrintFieldStyle
    {
        /// <summary>
        /// 记入操作日志的说明
        /// </summary>
        private string DataBaseScript = "";

        /// <summary>
        /// 打印字段样式：执行程序目录下的 Belrator_BluetoothPrint.sql（没有该文件时不做）
        /// </summary>
        public void Initial_BluetoothPrintFieldStyle(string editionName)
        {
            RunScriptFile("Belrator_BluetoothPrint.sql", editionName);
        }

        /// <summary>
        /// 透明打印样式：执行程序目录下的 HTML\BluetoothTranslucent.sql（没有该文件时不做）
        /// </summary>
        public void Initial_BluetoothTranslucent(string editionName)
        {
            RunScriptFile(Path.Combine("HTML", "BluetoothTranslucent.sql"), editionName);
        }

        private void RunScriptFile(string fileName, string editionName)
        {
            // The path is relative to the application base directory, not the current working
            // directory.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            if (!File.Exists(file))
            {
                return;
            }
            string script = File.ReadAllText(file, Encoding.UTF8);
            // A file holding only whitespace is neither run nor logged.
            if (script.Trim() != "")
            {
                DbHelperSQL.ExecuteSql(script, editionName);
                // The script is logged only after ExecuteSql returns, so a script that throws
                // leaves no entry in Operation.log.
                AddOperationLog.DynamicAddOperationLog(script);
            }
        }
    }

    public class AddOperationLog
    {
        /// <summary>
        /// 记下执行过的脚本（程序目录 Log\Operation.log）
        /// </summary>
        public static void DynamicAddOperationLog(string text)
        {
            Method.AppendLog("Operation.log", text);
        }
    }

    public class DataAccess
    {
        /// <summary>
        /// 在服务器（登录库）上执行同一段语句
        /// </summary>
        public static void ServerValue(string sql, string SerVer)
        {
            new DbHelperSQL(DbHelperSQL.connectionStringtextSqlNew).ExecuteNonQuery(sql);
        }
    }
}

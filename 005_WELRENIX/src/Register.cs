/*
 * Checks whether this terminal is registered and still within its one-year warranty, and reports
 * the outcome as a code and message in a ReturnZhuCeModel. TestZhuCe first asks the remote web
 * service at Install.ServerUrl to accept the encrypted PCID. It then fetches a server date.
 * Finally it reads the local Belrator_PCIDPass table and the Belrator_CCID row for the PCID under
 * the login mapped from the virtual folder. PCIDPass and PCIDServerPass encrypt the same
 * Install-supplied PCID with different keys, one for database lookups and one for the web service.
 * PostRequser is a standalone JSON POST helper that logs failures and returns an empty string.
 */
using System;
using System.Data;
using System.Collections;
using System.Xml;
using System.Text;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using DBUtility;
using WELRENIX.Common;
using System.Data.SqlClient;

namespace WELRENIX
{
    public class Register
    {
        Install installinfo = new Install();
        /// <summary>
        /// Shared DES helper; PCIDPass and PCIDServerPass both encrypt through it and differ only
        /// in the key they pass.
        /// </summary>
        DESEncrypt des = new DESEncrypt();

        public Register()
        {
        }

        /// <summary>
        /// 确认终端状态（保修期/跳过验证） PCID 不为空 (终端状态，保修截至日期，剩余保修时间等数据，服务器时间)
        /// 服务器通讯
        /// </summary>
        /// <param name="virtualname">虚拟文件夹</param>
        public ReturnZhuCeModel TestZhuCe(string virtualname)
        {
            // Result codes used below: "1" lets the terminal through, "0" blocks it, and "-1"
            // means the web service rejected the PCID.
            ReturnZhuCeModel model = new ReturnZhuCeModel();
            Install inall = new Install();
            bool Isreg = inall.IsRegistertab(virtualname);
            DateTime dtServer;
            try
            {
                Hashtable htparamin3 = new Hashtable();
                //访问远程URL
                htparamin3.Add("p1", PCIDServerPass(virtualname));
                htparamin3.Add("command", "GetServerDate");
                // Calls web method urlWeb15 with the server-key PCID and a command name; the texts
                // of the reply's child nodes are concatenated into one string.
                XmlNodeList xlist3 = WebServiceHelper.QueryWebService(inall.ServerUrl + "/Service.asmx", "urlWeb15", htparamin3).DocumentElement.ChildNodes;
                string sTemp3 = string.Empty;
                foreach (XmlNode xn3 in xlist3)
                    sTemp3 += xn3.InnerText;
                // An empty reply or either marker string ends the check with code -1; any
                // exception in this block is swallowed, so the check goes on when the service is
                // unreachable.
                if (sTemp3 == "(-2)" || sTemp3 == "(-1)" || sTemp3 == "")
                {
                    model.code = "-1";
                    model.message = "(-2)";
                    return model;
                }
            }
            catch
            {

            }

            //确定时间
            try
            {
                Hashtable htparamin3 = new Hashtable();
                // Asks GetServerDate with no parameters; a blank or unparseable reply falls back
                // to the local clock formatted to whole seconds.
                XmlNodeList xlist3 = WebServiceHelper.QueryWebService(inall.ServerUrl + "/Service.asmx", "GetServerDate", htparamin3).DocumentElement.ChildNodes;
                string sTemp3 = string.Empty;
                foreach (XmlNode xn3 in xlist3)
                    sTemp3 += xn3.InnerText;
                string datestr = sTemp3.ToString();
                if (!StringHelper.IsStrEmpty(datestr))
                {
                    //尝试转为日期
                    dtServer = Convert.ToDateTime(datestr);
                }
                else
                {
                    DateTime dt = DateTime.Now;
                    dtServer = Convert.ToDateTime(dt.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }
            catch
            {
                DateTime dt = DateTime.Now;
                dtServer = Convert.ToDateTime(dt.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            //以本地为准
            DateTime dtLocal = DateTime.Now;
            // Whatever the service returned, dtServer now holds local time truncated to whole
            // seconds, so every date comparison below uses the local clock.
            dtServer = Convert.ToDateTime(dtLocal.ToString("yyyy-MM-dd HH:mm:ss"));
            if (IsRegistertab())
            {
                //中心端是否存在PCID
                DataTable dtpcid = GetBelrator_Data(PCIDPass(virtualname), virtualname);
                if (dtpcid.Rows.Count > 0)//存在继续分析
                {
                    string ActDate = dtpcid.Rows[0]["ActDate"].ToString();
                    string PCState = dtpcid.Rows[0]["PCState"].ToString();
                    string BeiZhu1 = dtpcid.Rows[0]["BeiZhu1"].ToString();
                    string SkipDate = dtpcid.Rows[0]["SkipDate"].ToString();// 跳过时间
                    string ServerTime = dtpcid.Rows[0]["ServerTime"].ToString();
                    bool isuptim = UodateLoginDate(PCIDPass(virtualname), virtualname);
                    // When BeiZhu1, SkipDate and ServerTime are all filled, the skip date alone
                    // decides the outcome and the warranty check is not reached: a skip date later
                    // than now passes with code 1, otherwise the terminal is blocked.
                    if (!StringHelper.IsStrEmpty(BeiZhu1) && !StringHelper.IsStrEmpty(SkipDate) && !StringHelper.IsStrEmpty(ServerTime))
                    {
                        if (Convert.ToDateTime(SkipDate) > dtServer)
                        {
                            model.code = "1";
                            model.message = "系统跳过验证";
                            return model;
                        }
                        model.code = "0";
                        model.message = "终端已被暂时禁止,需要联系服务器后解决!";
                        return model;
                    }
                    // Round-tripping through the short date string keeps only the date, so dtToday
                    // is midnight of the current day.
                    DateTime dtToday = Convert.ToDateTime(dtServer.ToShortDateString());
                    DateTime sjdate = Convert.ToDateTime(dtToday.ToString("yyyy-MM-dd HH:mm:ss"));
                    DateTime actday = Convert.ToDateTime(ActDate);
                    TimeSpan sdate = sjdate - Convert.ToDateTime(actday.ToString("yyyy-MM-dd HH:mm:ss"));
                    // Days since activation must lie in 0..365 after truncation toward zero.
                    // Activation 100 days ago gives 100 and passes; a future activation gives a
                    // negative value and fails, as does one 366 days ago.
                    if ((int)sdate.TotalDays < 0 || (int)sdate.TotalDays > 365)
                    {
                        model.code = "0";
                        model.message = "保修期不正常,需要联系服务器后解决!";
                        return model;
                    }
                    DateTime actstart = Convert.ToDateTime(ActDate.ToString());
                    actstart = Convert.ToDateTime(actstart.ToString("yyyy-MM-dd HH:mm:ss"));
                    // Warranty ends 365 days after activation and keeps the activation's time of
                    // day.
                    DateTime activedate = actstart.AddDays(365);//保修时间
                    DateTime dtDay = Convert.ToDateTime(dtServer.ToShortDateString());
                    //剩余天数
                    TimeSpan sdate2 = activedate - Convert.ToDateTime(dtDay.ToString("yyyy-MM-dd HH:mm:ss"));
                    model.code = "1";
                    // Remaining days are truncated. Activation at 10:00 exactly 100 days ago gives
                    // activedate minus today's midnight = 265 days 10 hours, reported as 265.
                    int days = (int)sdate2.TotalDays;
                    model.message = "剩余保修时间" + days.ToString() + "天";
                    return model;
                }
                else
                {
                    model.code = "0";
                    model.message = "数据为空";
                    return model;
                }
            }
            model.code = "0";
            model.message = "终端未登记";
            return model;
        }

        #region 添加数据

        /// <summary>
        /// 判断该终端是否使用过
        /// </summary>
        /// <returns></returns>
        public bool IsRegistertab()
        {
            // Only the first row's third column is inspected; a null or empty table returns false.
            DataTable dt = SQLHelper.ExecuteDataTable(Basic.DbConnWLTPIS, CommandType.Text, "select  * from Belrator_PCIDPass");
            if (null != dt)
            {
                if (dt.Rows.Count != 0)
                {
                    if (dt.Rows[0][2].ToString() == "1099")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return false;
        }

        #endregion

        #region 数据访问

        /// <summary>
        /// 取得指定PCID用户信息
        /// </summary>
        /// <param name="PCID"></param>
        /// <returns></returns>
        public DataTable GetBelrator_Data(string PCID, string virtualname)
        {
            string Loginname = "";
            if (!StringHelper.IsStrEmpty(virtualname))
            {
                // Sub-select that resolves the login name for the virtual folder; it is embedded
                // below as a scalar subquery.
                Loginname = string.Concat("select [LoginName] from Belrator_WebDataSourceConfig where virtualname='", SqlText(virtualname), "'");
            }

            // If no config row matches, the subquery yields NULL and the equality is never true.
            // The table then comes back empty, which TestZhuCe reports as 数据为空.
            string sql = string.Format("select * from [Belrator_CCID] where PCID ='{0}' and [LoginName] =({1})", SqlText(PCID), Loginname);
            return SQLHelper.ExecuteDataTable(Basic.DbConnWLTPIS, CommandType.Text, sql);
        }

        /// <summary>
        /// Only counts the Belrator_CCID rows that match the PCID and login, returning true when at
        /// least one exists; the SQL it runs is a count query.
        /// </summary>
        public bool UodateLoginDate(string pcid, string virtualname)
        {
            string Loginname = "";
            if (!StringHelper.IsStrEmpty(virtualname))
            {
                Loginname = string.Concat("select [LoginName] from Belrator_WebDataSourceConfig where virtualname='", SqlText(virtualname), "'");
            }

            string sql = string.Format("select count(1) from Belrator_CCID where PCID='{0}'  and [LoginName] =({1})", SqlText(pcid), Loginname);
            if (SQLHelper.ExecuteScalarint(Basic.DbConnWLTPIS, sql) > 0)
                return true;
            else
                return false;
        }

        private static string SqlText(string value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal; for
            // example, ab'c becomes ab''c, and null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 取得PCID 加密后值
        /// </summary>
        /// <returns></returns>
        public string PCIDPass(string virtualname)
        {
            Install inall = new Install();
            // Encrypts the trimmed PCID from Install with the lookup key; GetBelrator_Data
            // compares this value with the PCID column.
            return des.Encrypt(inall.PCIDPass(virtualname).Trim(), "PCID_KEY_PLACEHOLDER");
        }

        /// <summary>
        /// 取得PCID 加密后值（服务器）
        /// </summary>
        /// <returns></returns>
        public string PCIDServerPass(string virtualname)
        {
            Install inall = new Install();
            // Encrypts the same PCID with the web-service key, so the result differs from PCIDPass
            // and the two values are not interchangeable.
            return des.Encrypt(inall.PCIDPass(virtualname).Trim(), "SERVER_KEY_PLACEHOLDER");
        }

        #endregion

        #region webservice委托

        /// <summary>
        /// Json格式访问web服务
        /// </summary>
        /// <param name="strURL">URL</param>
        /// <param name="parJson">POST参数</param>
        /// <returns></returns>
        public static string PostRequser(string strURL, string parJson)
        {
            try
            {
                //创建请求
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(strURL);

                request.Method = "POST";
                request.ContentType = "application/json;charset=UTF-8";//发送内容类型
                byte[] bytesToPost = Encoding.UTF8.GetBytes(parJson);
                // ContentLength is the UTF-8 byte count rather than the character count, so
                // non-ASCII JSON is sized correctly.
                request.ContentLength = bytesToPost.Length;

                using (Stream requestStream = request.GetRequestStream())
                {
                    requestStream.Write(bytesToPost, 0, bytesToPost.Length);
                    requestStream.Flush();
                }

                WebResponse webresponse = request.GetResponse();
                string result = "";
                using (StreamReader reader = new StreamReader(webresponse.GetResponseStream()))
                {
                    //通过XML进行读取。
                    XmlTextReader reader1 = new XmlTextReader(reader);
                    // With no resolver, the reader does not fetch external entities or DTDs
                    // referenced by the response.
                    reader1.XmlResolver = null;
                    System.Xml.XmlNodeType reader1NodeType = reader1.NodeType;
                    // Reads the text content inside the response's XML wrapper; line breaks are
                    // then stripped so callers get a single-line string.
                    result = reader1.ReadString();
                    result = result.Replace("\r", "");
                    result = result.Replace("\n", "");
                }
                webresponse.Close();
                return result;
            }
            catch (Exception ep)
            {
                // Any failure is logged with the URL, the payload and the exception message, and
                // the method returns an empty string instead of throwing.
                string[] strarr = { "JSON格式：", strURL, "，", parJson, ep.Message };
                BSLCommon.File.ErrLog(string.Concat(strarr));
            }
            return "";
        }

        #endregion
    }
}

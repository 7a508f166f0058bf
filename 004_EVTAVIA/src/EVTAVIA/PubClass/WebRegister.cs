/*
 * Reads and updates product records in a TempleteManage table through one shared
 * RalmevelProductVersion instance. Each query string goes through JmToCn.jiemicn together with a
 * fixed string pair before it is run. GetBelrator_Data and UodateLoginDate choose the database
 * name the same way and find the row by PCID. IsRegistertab reads the row with PCID '9' and
 * compares its decoded text to a fixed value. Machine-ID text comes from
 * Wltver.GetProductInfoByStr, and PostRequser is a standalone HTTP form POST helper that reads
 * back the root element's text.
 */
using DBUtility;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Net;
using System.Xml;
using System.IO;

namespace EVTAVIA.PubClass
{
    public class WebRegister
    {
        /// <summary>
        /// All queries and updates in this class go through this one instance.
        /// </summary>
        DBUtility.RalmevelProductVersion Wltver = new DBUtility.RalmevelProductVersion();

        readonly string Url = RALMEVELPubClass.wltzcurl1+RALMEVELPubClass.wltzcurl2+"CheckIfWLTPCID.aspx?parID=101742&parData=";
        public WebRegister()
        {
            
        }

        /// <summary>
        /// 判断该机器是否注册
        /// </summary>
        public bool IsRegistertab()
        {
            string sqlTable = "SELECT certificate_txt FROM [WLTDB]..TempleteManage WHERE PCID='9'";
            DataTable dt = Wltver.PubGetData(JmToCn.jiemicn("NlpMqQGPn6epps++sIZHNc6Ty7M2AFDIKdnsHEL4bFyIu8fRvW+HmJV5VlS5GBU8j}YWPjBswbrq9hXQWL2FPALKPn8QKLuKBZ1rlX22IicMTwfvfB9ZCkQ41XnSThMlpBYm0ZxDRoAwIBD3o", "B33D8A08631F34C5A054D36FBBC6BAE2400BA3F2", sqlTable));
            // A null table, no rows, or a decoded value that does not match all give false. Only
            // the first column of the first row is checked.
            if (dt != null && dt.Rows.Count > 0)
            {
                if (JmToCn.jiemicn(dt.Rows[0][0].ToString().Trim(), "B33D8A08631F34C5A054D36FBBC6BAE2400BA3F2", "WLTWLT") == "HN7396AAA921")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 取产品基本信息
        /// </summary>
        /// <param name="PCID">机器ID</param>
        public DataTable GetBelrator_Data(string PCID, string virtualname)
        {
            string dbname = "";
            // The database prefix is filled only when isFormalLien returns 0. Otherwise it stays
            // empty, so "..TempleteManage" refers to the connection's current database.
            if (RALMEVELPubClass.isFormalLien(virtualname) == 0)
            {
                dbname = RALMEVELPubClass.getdllsettab("VirtualDBName", virtualname, "");
            }
            // Single quotes in PCID are doubled to stay inside the SQL literal: O'Brien becomes
            // O''Brien. A null PCID becomes an empty string.
            string sql = "select productionname,productionvesion,productionperiodofvalidity,uploadclientquantity,downloadclientoquantity,GPSappvesion,GPSappperiodofvalidity,OrderAppvesion,OrderAppperiodofvalidity,VerifyAppvesion,VerifyAppperiodofvalidity,SPCAppvesion,SPCperiodofvalidity,reservedInformation,reservedField1,reservedField2,reservedField3,reservedField4,reservedField5,loginDate,isMailViewer,s13 from " + dbname + "..TempleteManage where PCID='" + (PCID ?? "").Replace("'", "''") + "'";
            DataTable dt1 = Wltver.PubGetData(JmToCn.jiemicn("NlpMqQGPn6epps++sISwX1oWIVgRmeN6xtYqF12Xp+lFROjg0foFdGFC4Rm6h8kzB5pSSjapxH1PEoc0HJGyarMeZRyGl0o7N0EUvwlezngXK1qL11W7nH9YXe8riwa07SDLjMIqxaXxZuI2", "B33D8A08631F34C5A054D36FBBC6BAE2400BA3F2", sql));
            return dt1;
        }
        /// <summary>
        /// 更新登录时间
        /// </summary>
        public bool UodateLoginDate(string pcid, string virtualname)
        {
            bool info = false;
            string dbname = "";
            if (RALMEVELPubClass.isFormalLien(virtualname) == 0)
            {
                dbname = RALMEVELPubClass.getdllsettab("VirtualDBName", virtualname, "");
            }
            // This uses the same database choice and quote doubling as GetBelrator_Data.
            string sqlUpdate = "UPDATE " + dbname + "..TempleteManage SET loginDate=GETDATE() WHERE PCID='" + (pcid ?? "").Replace("'", "''") + "'";
            // Returns true only when PubUpdateData returns a positive count. Zero or a negative
            // result gives false.
            info = Wltver.PubUpdateData(JmToCn.jiemicn("NlpMqQGPn6epps++sIZHNc6Ty7M2AFDIKdnsHEL4bFyIu8fRvW+HmJV5VlS5GBU8j}YWPjBswbrq9hXQWL2FPALKPn8QKzsI+Qxk6wzhkyUPqYWDeKneebRODFpm4Kjb864+z9qznz4gYlzQ6f", "B33D8A08631F34C5A054D36FBBC6BAE2400BA3F2", sqlUpdate)) > 0 ? true : false;
            return info;

        }

        /// <summary>
        /// 取机器ID：Wltver.PCHardWareInfo
        /// </summary>
        public string PCIDPass(string virtualname)
        {
            // The two ID methods differ only in the ini path passed to GetProductInfoByStr.
            string statement = Wltver.GetProductInfoByStr(DBUtility.RALMEVELPubClass.PCHardWareInfo, "C:/WINDOWS/txt.ini");
            return statement;
        }
        public string PCIDServerPass(string virtualname)
        {
            string statement = Wltver.GetProductInfoByStr(DBUtility.RALMEVELPubClass.PCHardWareInfo, "C:/windows/System.ini");
            return statement;
        }
        public static string PostRequser(string strURL, string parJson)
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(new Uri(strURL));

                webRequest.ContentType = "application/x-www-form-urlencoded";
                // ContentLength is the UTF-8 byte count, not the character count. For example, a
                // body of one Chinese character is 3 bytes.
                byte[] bytes = Encoding.UTF8.GetBytes(parJson);
                webRequest.ContentLength = bytes.Length;
                webRequest.Method = "POST";
                using (Stream outputStream = webRequest.GetRequestStream())
                {
                    outputStream.Write(bytes, 0, bytes.Length);
                    outputStream.Close();
                }
                WebResponse webResponse = webRequest.GetResponse();
                string webContent;
                using(StreamReader stream = new StreamReader(webResponse.GetResponseStream()))
                {
                        XmlTextReader xmlReader = new XmlTextReader(stream);
                        // With XmlResolver set to null, the reader does not resolve external
                        // resources while parsing the response.
                        xmlReader.XmlResolver = null;
                        // MoveToContent skips the declaration and whitespace to reach the root
                        // element. ReadString then returns that element's text, already unescaped
                        // once by the reader.
                        XmlNodeType nType = xmlReader.MoveToContent();
                        webContent = xmlReader.ReadString();
                        // Only "&lt;" and "&gt;" left in the text after that first unescape are
                        // turned back into angle brackets.
                        webContent = webContent.Replace("&lt;", "<");
                        webContent = webContent.Replace("&gt;", ">");
                }
                webResponse.Close();
                return webContent;
            }
            catch (System.Exception ex)
            {
                // Any failure, from the request, the response or XML parsing, is logged and makes
                // the method return an empty string.
                PELLATIX.RALMEVELCommLib.Log.Error(ex);
            }
            return "";
        }
        
    }
}

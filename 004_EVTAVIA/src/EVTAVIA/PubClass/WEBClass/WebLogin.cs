using Model.Web_Query;
using System;
using System.Web;
using System.Web.Security;
namespace EVTAVIA.PubClass.WEBClass
{
    public class WebLogin
    {
        public static string RALMEVELUrl;
        public WebLogin()
        {
        }

        public static String FilterVal(String Val)
        {
            // A null Val throws here.
            String temp = Val;
            temp = temp.Replace("%", "");
            // Single quotes are removed before double quotes become '' on the next line, so the
            // quotes that line adds stay. Swapping these two steps would strip them again.
            temp = temp.Replace("'", "");
            temp = temp.Replace("\"", "''");
            temp = temp.Replace("＞", "＞");
            temp = temp.Replace("＜", "＜");
            temp = temp.Replace("＆", "＆");
            temp = temp.Replace("｜", "｜");
            temp = temp.Replace("?", "？");
            temp = temp.Replace("*", "＊");
            temp = temp.Replace("=", "＝");
            temp = temp.Replace("(", "（");
            temp = temp.Replace(")", "）");
            temp = temp.Replace("/", "／");
            temp = temp.Replace(",", "，");
            temp = temp.Replace(";", "；");
            // These replacements run last. The & they add is never changed afterwards.
            temp = temp.Replace("<", "&lt;");
            temp = temp.Replace(">", "&gt;");
            return temp;
        }

        public HttpCookie FormsAuthen(string id, string name, string editionName, string connectionKey, string dBName, string ztcode, string pwd, string LimitGroupID, string LimitAutoSync, string systype)
        {
            bool Persistent = false;
            // Only slots 0 to 18 are filled. The empty slots add nothing to the joined string.
            String[] kv = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            int lv = 0;
            // "N" gives 32 hex digits with no hyphens, so name starts at character 32 with no
            // comma before it. For example, with name "a" and editionName "b", Val begins with the
            // 32 digits, then "a,b,".
            kv[lv] = Guid.NewGuid().ToString("N");
            kv[1] = name;
            kv[2] = ",";
            kv[3] = editionName;
            kv[4] = ",";
            kv[5] = connectionKey;
            kv[6] = ",";
            kv[7] = dBName;
            kv[8] = ",";
            kv[9] = ztcode;
            kv[10] = ",";
            kv[11] = pwd;
            kv[12] = ",";
            kv[13] = systype;
            kv[14] = ",";
            kv[15] = LimitGroupID;
            kv[16] = ",";
            kv[17] = LimitAutoSync;
            kv[18] = ",";
            string Val = String.Join("", kv);
            HttpCookie hc = FormsAuthentication.GetAuthCookie(Val, Persistent);
            FormsAuthenticationTicket tk = FormsAuthentication.Decrypt(hc.Value);
            // The ticket is rebuilt to carry id as UserData and keep the other fields. It must be
            // encrypted again because tickets cannot be changed after creation.
            FormsAuthenticationTicket newtk = new FormsAuthenticationTicket(tk.Version, tk.Name, tk.IssueDate, tk.Expiration, tk.IsPersistent, id);
            hc.Value = FormsAuthentication.Encrypt(newtk);
            return hc;
        }

        /// <summary>
        /// 提交用户画像
        /// </summary>
        public void SubmitUserPortrayal(string dBName, string zTCode)
        {
            BLL.User_BLL.SubmitUserPortrayal(dBName, zTCode);
        }
    }
}

/*
 * Handles web sign-in against a per-account database and builds the encrypted forms-authentication
 * cookie. ValidateLogin checks the user's code, password and State in the Users table, then calls
 * FormsAuthen to make a ticket whose UserData holds the user's Id. It also stores the user name in
 * Session. WebLoginCheckIsRegistered runs ValidateLogin first and reads that Id back out of the
 * ticket. It then requires a matching row in the MySQL mobile-binding table before it reissues the
 * same encrypted value under the name WEBSAASTOKEN.
 */
using Model.Web_Query;
using System;
using System.Data;
using System.Data.SqlClient;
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

        /// <summary>
        /// Steps run in order, so earlier output can be changed by later steps: after '%' and
        /// single quotes are removed, a double quote becomes two single quotes that stay.
        /// Semicolons are converted before '&lt;' and '&gt;' become entities, so the ';' in
        /// "&amp;lt;" is kept. For example, "a=(b);x&lt;y" becomes "a＝（b）；x&amp;lt;y".
        /// </summary>
        public static String FilterVal(String Val)
        {
            String temp = Val;
            temp = temp.Replace("%", "");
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
            temp = temp.Replace("<", "&lt;");
            temp = temp.Replace(">", "&gt;");
            return temp;
        }

        public HttpCookie FormsAuthen(string id, string name, string editionName, string connectionKey, string dBName, string ztcode, string pwd, string LimitGroupID, string LimitAutoSync, string systype)
        {
            bool Persistent = false;
            // The array has 25 slots, but only slots 0 to 18 are filled. The rest stay empty, so
            // the joined name is the GUID, then name directly after it with no comma, then each
            // later value followed by a comma. For example, name "u" and editionName "e" give "<32
            // hex chars>u,e,...". Slot 11 is empty, which leaves ",," between ztcode and systype.
            String[] kv = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            int lv = 0;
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
            kv[11] = "";
            kv[12] = ",";
            kv[13] = systype;
            kv[14] = ",";
            kv[15] = LimitGroupID;
            kv[16] = ",";
            kv[17] = LimitAutoSync;
            kv[18] = ",";
            string Val = String.Join("", kv);
            // The cookie is not persistent. Its ticket name is the joined string, and its expiry
            // comes from the forms-authentication settings.
            HttpCookie hc = FormsAuthentication.GetAuthCookie(Val, Persistent);
            // The ticket is decrypted and rebuilt with the same version, name, dates and
            // persistence, because UserData can only be set when the ticket is built. UserData
            // carries id, which WebLoginCheckIsRegistered later reads back.
            FormsAuthenticationTicket tk = FormsAuthentication.Decrypt(hc.Value);
            FormsAuthenticationTicket newtk = new FormsAuthenticationTicket(tk.Version, tk.Name, tk.IssueDate, tk.Expiration, tk.IsPersistent, id);
            hc.Value = FormsAuthentication.Encrypt(newtk);
            return hc;
        }

        /// <summary>
        /// 网页登录校验：在账套数据库的 Users 表中按用户编码和密码找启用的用户。
        /// 成功时返回登录票据 Cookie，并记下 Session["LoginUserName"]；失败时 ErrorInfo 为原因。
        /// </summary>
        public bool ValidateLogin(GetLoginModel model, ref string ErrorInfo, out HttpCookie cookie)
        {
            cookie = null;
            // Password is not checked here: a null password is sent as an empty string in the
            // query below.
            if (string.IsNullOrEmpty(model.username) || string.IsNullOrEmpty(model.DBName))
            {
                ErrorInfo = "用户名和账套不能为空";
                return false;
            }
            DataTable dt;
            try
            {
                dt = new DBUtility.DbHelperSQL(DBUtility.PubConstant.ConnectionString, model.DBName).GetDataTable(
                    "select Id,State from Users where UserCode=@UserCode and UserPassword=@UserPassword",
                    new SqlParameter("@UserCode", model.username), new SqlParameter("@UserPassword", model.password ?? ""));
            }
            catch (Exception ex)
            {
                ErrorInfo = "连接账套数据库失败：" + ex.Message;
                return false;
            }
            if (dt.Rows.Count == 0)
            {
                ErrorInfo = "用户名或密码错误";
                return false;
            }
            // Only the first matching row is used, and State must be the text "1". Any other
            // value, including an empty one, counts as a disabled user.
            if (dt.Rows[0]["State"].ToString() != "1")
            {
                ErrorInfo = "该用户已停用";
                return false;
            }
            // Limit group, auto-sync and system type are passed as empty strings for web logins.
            cookie = FormsAuthen(dt.Rows[0]["Id"].ToString(), model.username, model.EditionName, model.connectionKey, model.DBName, model.ztcode, model.password, "", "", "");
            // A current HttpContext with session state is needed here.
            HttpContext.Current.Session["LoginUserName"] = model.username;
            ErrorInfo = "登录成功";
            return true;
        }

        /// <summary>
        /// SaaS 登录校验：账套的用户能登录（ValidateLogin），且在该账套中已绑定手机号（MySQL 表 user_binding_mobile 中有该用户与账套）。
        /// 成功时 cookie 为 WEBSAASTOKEN，值为登录票据；失败时 ErrorInfo 为原因。
        /// </summary>
        public bool WebLoginCheckIsRegistered(GetLoginModel model, ref string ErrorInfo, out HttpCookie cookie)
        {
            cookie = null;
            HttpCookie loginCookie;
            // On failure, ErrorInfo keeps the reason set by ValidateLogin. On success, the Session
            // entry has already been written, even if the binding check below fails.
            if (!ValidateLogin(model, ref ErrorInfo, out loginCookie))
            {
                return false;
            }
            // The UserData in the ticket is the Users.Id that FormsAuthen put in.
            string userId = FormsAuthentication.Decrypt(loginCookie.Value).UserData;
            using (DBUtility.DbContext db = new DBUtility.DbContext(DBUtility.DbHelperMySQL.Connect_CMStr, model.DBName))
            {
                if (db.ExecuteDataTable("SELECT userid FROM user_binding_mobile WHERE userid = @userid AND dbname = @dbname", new { userid = userId, dbname = model.DBName }, null, null, CommandType.Text).Rows.Count == 0)
                {
                    // When the binding row is missing, ErrorInfo is cleared to empty, which
                    // replaces the success message from ValidateLogin.
                    ErrorInfo = "";
                    return false;
                }
            }
            // The new cookie reuses the same encrypted ticket value under a different cookie name.
            cookie = new HttpCookie("WEBSAASTOKEN", loginCookie.Value);
            return true;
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

/*
 * Serves the registration pages: it lists the devices registered to the current account, looks up
 * a local user record, unbinds devices through a remote registration service, and fills province
 * and city dropdowns from an area XML file. Remote calls post form fields to `address` + "service"
 * and read back XML, joining the text of the root's child nodes into a JSON string that is then
 * deserialized. Local lookups and writes go through DbContext, UserService and SqlHelper, scoped
 * by GetUserConn() and by the "admin" cookie, so most actions need both to be present. Most
 * actions reply with JSON strings built from WebResResult or AjaxTableResult, and only a few
 * return views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Model.Web_Query;
using System.Xml;
using Newtonsoft.Json;
using DBUtility;
using System.Data;
using System.Data.SqlClient;
namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 注册控制器类
    /// </summary>
    public class RegisterController : BaseController
    {
        public DataTable BindDdl = null;
        /// <summary>
        /// Instance JSON converter that GetRegister uses to turn the account DataTable into its
        /// response body.
        /// </summary>
        JsonHelper DataToJson = new JsonHelper();
        /// <summary>
        /// Serialized to JSON and sent as "versioninfo" on every remote request; its Version also
        /// starts the secret key in SaveUnboundAllList.
        /// </summary>
        WltProductVersion wltver = new WltProductVersion();
        /// <summary>
        /// 注册地址
        /// </summary>
        string address =  WLTPubClass.wltzcurl1 + WLTPubClass.wltzcurl2;
        public string shoqtype = "";


        /// <summary>
        /// 注册信息
        /// </summary>
        /// <returns></returns>
        public ActionResult RegistrationInformation()
        {
            return View();
        }

        /// <summary>
        /// 获取注册列表
        /// </summary>
        /// <param name="pagesize">每页行数</param>
        /// <param name="page">当前页</param>
        /// <returns></returns>
        public ActionResult GetRegisteList(int pagesize, int page)
        {
            // The paged JSON table is built only when GetUserConn() trims to an empty string. Any
            // other value, and every failed check below, falls through to the plain view at the
            // end.
            if (GetUserConn().Trim() == "")
            {
                // Reads the account rows for the admin cookie value and works on a copy of the
                // returned table; a missing cookie throws NullReferenceException here.
                DataTable dt = GetUserList(Request.Cookies["admin"].Value, GetUserConn(), "").Copy(); ;
                if (dt.Rows.Count > 0)
                {
                    // The Token of the first account row keys the remote registration data, which
                    // comes back as a JSON array string; an empty string means there are no
                    // registrations.
                    var daterer = GetregistgerData((dt.Rows[0]["Token"]).ToString());
                    if (daterer.Length != 0)//有注册数据
                    {
                        DataTable num = JsonClassHelper.Json2DataTable(daterer);
                        // page is used as a row offset (see Skip(page)), not a page number. For
                        // example, 25 records with page=20 pass this check, but page=25 returns
                        // the view.
                        if (num.Rows.Count > page)
                        {
                            DataTable dt1 = new DataTable();
                            DataColumn dcid = dt1.Columns.Add("id");
                            DataColumn dcnum = dt1.Columns.Add("num1");
                            DataColumn dcmax = dt1.Columns.Add("limit");
                            DataColumn dcver = dt1.Columns.Add("ver1");
                            DataRow dr = dt1.NewRow();
                            if (Convert.ToInt32(dt.Rows[0]["wlttype"]) == 1)
                            {

                                dr["ver1"] = "公共版";
                            }
                            if (Convert.ToInt32(dt.Rows[0]["wlttype"]) == 2)
                            {
                                dr["ver1"] = "专业版";
                            }
                            if (Convert.ToInt32(dt.Rows[0]["wlttype"]) == -1)
                            {
                                dr["ver1"] = "未注册";
                            }




                            dr["id"] = ((dt.Rows[0]["Token"]));
                            dr["num1"] = num.Rows[0]["ComUserNumber"];
                            dr["limit"] = num.Rows[0]["ComUserNumber"];
                            dt1.Rows.Add(dr);
                            
                            
                       
                            IEnumerable<Model.Web_Query.BackServerDeviceListModel> num1;

                            // ComUserNumber is read from the first record and may end with a "个"
                            // unit suffix, which is stripped before parsing. A remainder that is
                            // not numeric throws FormatException, and nothing here catches it.
                            var t1 = num.Rows[0]["ComUserNumber"].ToString().Replace("个","");

                            // Accounts allowed 3 or fewer users see only devices active in the
                            // last three days; for example, on the 10th a device last active on
                            // the 6th is dropped. Larger accounts see every record. Both branches
                            // sort newest first and then take pagesize rows starting at offset
                            // page.
                            if (  Convert.ToInt32(t1) <= 3)//less equals than 3                    
                            {
                                // num1 is deferred, so it is re-sorted each time it is enumerated.
                                // Because every enumeration walks the same deserialized objects,
                                // the WLTTYPE rewrites in the loop below still show when num1 is
                                // serialized afterwards.
                                num1 = JsonConvert.DeserializeObject<List<Model.Web_Query.BackServerDeviceListModel>>(daterer).AsQueryable()
                                .Where(x => x.ACTIVETIME >= DateTime.Now.AddDays(-3)).ToList().OrderByDescending(x => Convert.ToDateTime(x.ACTIVETIME)).Skip(page).Take(pagesize);
                            }
                            else
                            {

                                num1 = JsonConvert.DeserializeObject<List<Model.Web_Query.BackServerDeviceListModel>>(daterer).AsQueryable()
                                .OrderByDescending(x => Convert.ToDateTime(x.ACTIVETIME)).Skip(page).Take(pagesize);
                            }
                            
                            DataTable dtime = new DataTable();
                            DataColumn dclast = dtime.Columns.Add("lasttime");
                            DataColumn dcpro = dtime.Columns.Add("product");
                            DataColumn dcsta = dtime.Columns.Add("state");
                            DataColumn dcwlt = dtime.Columns.Add("versionname");
                            DataRow drowtime;
                            // dtime is filled in the same order as num1, so row j of dtime lines
                            // up with row j of the table rebuilt from num1 below.
                            foreach (var item in num1)
                            {
                                drowtime = dtime.NewRow();
                                drowtime["lasttime"] = item.ACTIVETIME;
                                // WLTTYPE 0 is rewritten to 1 with the public-edition label, and
                                // any other value becomes 2 with the professional label. The
                                // serialized records therefore carry only 1 or 2.
                                if (item.WLTTYPE == 0)//公共
                                {
                                    item.WLTTYPE = 1;
                                    drowtime["versionname"] = "公共版";
                                }
                                else
                                {
                                    //2 专业
                                    drowtime["versionname"] = "专业版";
                                    item.WLTTYPE = 2;
                                }

                                dtime.Rows.Add(drowtime);
                            }
                            var newdata = JsonConvert.SerializeObject(num1);
                            // dt1 is replaced by a table parsed from the serialized page of
                            // records, so its columns are the JSON property names of
                            // BackServerDeviceListModel.
                            dt1 = JsonClassHelper.Json2DataTable(newdata);

                            for (int j = 0; j < dtime.Rows.Count; j++)
                            {
                                // A row whose GDEVICEID has fewer than 10 characters is left
                                // exactly as parsed. Any other id gets its own first 10 characters
                                // appended after a dash, e.g. "ABCDEFGHIJKL" becomes
                                // "ABCDEFGHIJKL-ABCDEFGHIJ". Such a row also takes the time and
                                // edition label from the matching dtime row.
                                if (Convert.ToString(dt1.Rows[j]["GDEVICEID"]).Length < 10) continue;
                                dt1.Rows[j]["GDEVICEID"] = dt1.Rows[j]["GDEVICEID"] + "-" + Convert.ToString(dt1.Rows[j]["GDEVICEID"]).Substring(0, 10);
                                dt1.Rows[j]["LASTACTIVETIME"] = Convert.ToString(dtime.Rows[j]["lasttime"]);
                                dt1.Rows[j]["PRODUCT"] = Convert.ToString(dtime.Rows[j]["product"]);
                                dt1.Rows[j]["STATE"] = Convert.ToString(dtime.Rows[j]["state"]);
                                dt1.Rows[j]["versionname"] = Convert.ToString(dtime.Rows[j]["versionname"]);
                            };
                            AjaxTableResult<object> result1 = new AjaxTableResult<object>();
                            result1.data = dt1;
                            // hasNextPage is true when records remain past offset+pagesize. With
                            // 25 records and pagesize 10, page 10 gives 25>20, so true; page 20
                            // gives false. totalCount counts every record, even those the
                            // three-day filter removed.
                            result1.hasNextPage = (num.Rows.Count > page + pagesize) ? true : false;
                            result1.totalCount = num.Rows.Count;
                            return Content(JsonConvert.SerializeObject(result1));
                        }
                    }
                }
            }
            return View();
        }

        private string readataVirual()
        {
            string p1 = AppDomain.CurrentDomain.BaseDirectory + ConfigHelper.GetConfigString("xmlPath");
            string s1 = p1.TrimEnd((char)10);

            string p2 = AppDomain.CurrentDomain.BaseDirectory + ConfigHelper.GetConfigString("yyyyMMdd");
            string s2 = p2.TrimEnd((char)13);
            int f1 = s1.LastIndexOf("\n");
            int f2 = s2.LastIndexOf("\n");
            string code = s1.Substring(f1 + 1);
            string code1 = s2.Substring(f2 + 1);
            if (string.Equals(code.ToLower().Trim(), code1.ToLower().Trim()))
            {
                return code;
            }
            else
            {
                return "";
            }
        }

        private bool IsFzLimit()
        {
            return false;
        }

        /// <summary>
        /// 获取注册列表
        /// </summary>
        /// <returns></returns>
        public ActionResult GetRegister()
        {
            // Returns the current account's rows directly as JSON; the admin cookie must exist.
            DataTable dt = GetUserList(Request.Cookies["admin"].Value, GetUserConn(), "");
            return Content(DataToJson.Tran2Json(dt));
        }

        /// <summary>
        /// 获取省份列表
        /// </summary>
        /// <returns></returns>
        public List<Model.Province> Provincelist()
        {
            List<Model.Province> plist = new List<Model.Province>();
            XmlDocument xmlDoc = new XmlDocument();
            // With XmlResolver set to null, external references inside area.xml are not resolved
            // while loading. The file path is the app base directory plus the "xmlPath" setting
            // plus "area.xml".
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(AppDomain.CurrentDomain.BaseDirectory + ConfigHelper.GetConfigString("xmlPath") + "area.xml");
            // province_list is looked up as a child of the document node, so it must be the root
            // element; if it is missing, node is null and the foreach throws.
            XmlNode node = xmlDoc.SelectSingleNode("province_list");
            // Each child of province_list becomes one province, with both name and code set to its
            // inner text, so the code posted back is the visible name.
            foreach (XmlNode item in node)
            {
                Model.Province p = new Model.Province();
                p.name = item.InnerText;
                p.code = item.InnerText;
                plist.Add(p);
            }
            return plist;
        }

        public List<Model.City> Citylist(string pid)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(AppDomain.CurrentDomain.BaseDirectory + ConfigHelper.GetConfigString("xmlPath") + "area.xml");
            var clist = new List<Model.City>();
            // A null pid is compared as "", so it matches only city elements whose field attribute
            // is empty.
            string field = pid ?? "";
            // Every city element anywhere in the file is scanned. Only those whose field attribute
            // equals pid exactly, case-sensitive, are kept; a kept city without a name attribute
            // throws.
            XmlNodeList nodes = xmlDoc.SelectNodes("//city");
            foreach (XmlNode item in nodes)
            {
                XmlAttribute fieldAttr = item.Attributes["field"];
                if (fieldAttr == null || !string.Equals(fieldAttr.Value, field))
                {
                    continue;
                }
                Model.City c = new Model.City();
                c.name = item.Attributes["name"].Value;
                c.pid = pid;
                // field is copied from the name attribute rather than from the field attribute, so
                // the dropdown value set in GetCitylist is the city name.
                c.field = item.Attributes["name"].Value;
                clist.Add(c);
            }
            return clist;
        }

        /// <summary>
        /// 省份下拉list
        /// </summary>
        /// <returns></returns>
        public JsonResult GetProvincelist()
        {
            var cdata = Provincelist();
            return Json(cdata, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 选择某省份下的市
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public JsonResult GetCitylist(string pid)
        {   
            // Citylist already stamps every returned city with this same pid, so this filter keeps
            // the whole list.
            var clist = Citylist(pid).Where(m => m.pid == pid).ToList();
            List<SelectListItem> items = new List<SelectListItem>();
            foreach (var item in clist)
            {
                // Each city becomes a select item whose text and value are both the city name,
                // serialized for a GET request.
                items.Add(new SelectListItem()
                {
                    Text = item.name,
                    Value = item.field.ToString(),
                });
            }

            return Json(items, JsonRequestBehavior.AllowGet);
            
        }

        /// <summary>
        /// 获取唯一ID
        /// </summary>
        /// <returns></returns>
        private string GenerateId()
        {
            // Multiplies (byte+1) over the 16 bytes of a new Guid in a long. In the default
            // unchecked context this product wraps on overflow. The current Ticks are then
            // subtracted and the result is formatted as lowercase hex, so a negative difference
            // appears as 16 two's-complement digits, e.g. -1 gives "ffffffffffffffff".
            long i = 1;
            foreach (byte b in Guid.NewGuid().ToByteArray())
            {
                i *= ((int)b + 1);
            }
            return string.Format("{0:x}", i - DateTime.Now.Ticks);
        }

        /// <summary>
        /// 登录信息页面
        /// </summary>
        /// <returns></returns>
        public ActionResult LoginInformation() {
            return View();
        }
        #region 注册业务
        /// <summary>
        /// 获取注册列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GetRegisterList(GetRegisterModel model)
        {
            // Both cookies are read before the try block, so a missing "admin" or "unbind" cookie
            // throws out of the action instead of becoming a JSON error.
            var getsid = Request.Cookies["admin"].Value;
            var unvalue = Request.Cookies["unbind"].Value;//得到是否是解绑
            var resulterr = new WebResResult();
            var result = new DataTable[] { };
            string sql = string.Empty;
            string connstring1 = string.Empty;
            var comtoken = GetUserConn();
            try
            {
                // While the unbind cookie reads "start", the action returns ResCode 402 and does
                // not query the database.
                if (unvalue.Trim() == "start")
                {
                    resulterr.Result = false;
                    resulterr.Message = "正在解绑中请稍后！";
                    resulterr.ResCode = 402;
                    return JsonHelper.ToJsonString(resulterr);
                }
                // Each filled search field appends its own SELECT, checked in this order:
                // BillNumCodeOrName, UserName, CardNo, FRAMENO. Only the first returned table is
                // read, so the earliest filled field decides the answer. Single quotes are doubled
                // before the value is placed inside the quoted literal.
                if (!string.IsNullOrEmpty(model.BillNumCodeOrName))//电话号码，反向寻找
                {
                    // The computed code column turns CertificateNo and PhoneNumber each into
                    // varbinary and renders them as 0x-prefixed hex text (CONVERT style 1), then
                    // joins the two texts for decryption below.
                    sql += string.Format("SELECT A.[UserID],[UserName],[Address],[CreatedTime],[CertificateNo],[PhoneNumber],[AmDev],[IMEI1],[seal_count],[InDevs] ,( CONVERT(varchar(512), CONVERT(varbinary, [CertificateNo]), 1)+CONVERT(varchar(512), CONVERT(varbinary,[PhoneNumber]), 1)) as code  FROM [dbo].[UserInfo] As A" +
                     " where  132= '{0}' and  232= '{1}' and [Del_flag]='0' order by [CreatedTime] desc", model.BillNumCodeOrName.Replace("'", "''"), comtoken);
                }
                if (!string.IsNullOrEmpty(model.UserName))//身份证
                {
                    // The leading % makes this a suffix match: any value ending with the entered
                    // text qualifies. The newest record, by CreatedTime, comes first.
                    sql += string.Format("SELECT A.[UserID],[UserName],[Address],[CreatedTime],[CertificateNo],[PhoneNumber],[AmDev],[IMEI1],[seal_count],[InDevs] ,( CONVERT(varchar(512), CONVERT(varbinary, [CertificateNo]), 1)+CONVERT(varchar(512), CONVERT(varbinary,[PhoneNumber]), 1)) as code  FROM [dbo].[UserInfo] As A" +
                      " where 123 like  '%{0}' and  232= '{1}' and [Del_flag]='0' order by [CreatedTime] desc ", model.UserName.Replace("'", "''"), comtoken);
                }
                if (!string.IsNullOrEmpty(model.CardNo))//号牌号码
                {
                    sql += string.Format("SELECT  A.[UserID],[UserName],[Address],[CreatedTime],[CertificateNo],[PhoneNumber],[AmDev],[IMEI1],[seal_count],[InDevs],( CONVERT(varchar(512), CONVERT(varbinary, [CertificateNo]), 1)+CONVERT(varchar(512), CONVERT(varbinary,[PhoneNumber]), 1)) as code  FROM [dbo].[UserInfo] As A" +
                    "  where  123= '{0}' and  232= '{1}' and [Del_flag]='0' order by [CreatedTime] desc", model.CardNo.Replace("'", "''"), comtoken);
                }
                if (!string.IsNullOrEmpty(model.FRAMENO))//证件号码
                {
                    sql += string.Format("SELECT  A.[UserID],[UserName],[Address],[CreatedTime],[CertificateNo],[PhoneNumber],[AmDev],[IMEI1],[seal_count],[InDevs],( CONVERT(varchar(512), CONVERT(varbinary, [CertificateNo]), 1)+CONVERT(varchar(512), CONVERT(varbinary,[PhoneNumber]), 1)) as code  FROM [dbo].[UserInfo] As A" +
                     "  where   13234 like '%{0}' and  232= '{1}' and [Del_flag]='0' order by [CreatedTime] desc", model.FRAMENO.Replace("'", "''"), comtoken);
                }
               

                result = DbContext.GetTablesContentByName(DbContext.CreateConnection(), sql, null, CommandType.Text);
                if (result.Count() > 0 && result[0].Rows.Count > 0)
                {
                    // The hex code of the newest matching row is AES-decrypted and joined with
                    // AmDev, seal_count and InDevs by "&&", giving e.g. "text&&1&&0&&2". The whole
                    // row is also returned in ResultDataValue1.
                    connstring1 = BaseHash.HelperAES.AESDecrypt(result[0].Rows[0]["code"].ToString(), "YOUR_AES_KEY");
                    resulterr.ResultDataValue = string.Format("{0}&&{1}&&{2}&&{3}", connstring1, result[0].Rows[0]["AmDev"].ToString(), result[0].Rows[0]["seal_count"].ToString(), result[0].Rows[0]["InDevs"].ToString());
                    resulterr.ResultDataValue1 = result[0].Rows[0];

                    return JsonHelper.ToJsonString(resulterr);
                }
                else//无记录
                {
                    resulterr.Result = false;
                    resulterr.Message = "记录为空！";
                    return JsonHelper.ToJsonString(resulterr);
                }
            }
            catch (Exception e)
            {
                // Any failure, including the database call or decryption, returns Result=false
                // with the full error text in Message.
                resulterr.Result = false;
                resulterr.Message = string.Format("查询异常:{0}", DebugHelper.GetAllErrorInfo(e));
                return JsonHelper.ToJsonString(resulterr);
            }
        }
        /// <summary>
        /// 解绑
        /// </summary>
        /// <returns></returns>
        public string SaveUnbound(UnboundModel model)
        {
            var resulterr = new WebResResult();
            string comtoken = GetUserConn();
            string result = string.Empty;
            try
            {
                // A blank bill number gets a fresh GenerateId value, so the remote call and the
                // local save below use the same id.
                if (string.IsNullOrWhiteSpace(model.BillNumberId))
                {
                    model.BillNumberId = GenerateId();
                }
                // Asks the remote service to change the device state to "1" and parses the joined
                // reply text as RegisterReturnModel; a reply that does not parse lands in the
                // catch.
                result = tijiaozc(model.BillNumberId, "", model.GDeviceId, model.LoginName, "1");

                var results1 = JsonConvert.DeserializeObject<Model.RegisterReturnModel>(result);
                // ResCode tells the outcomes apart: the remote result is "true" and the local save
                // succeeds gives 1, and a failed save gives 2. A "false" result gives 3 or 4 by
                // the same rule, any other result gives 5, and an exception gives 6.
                if (results1.Result.ToString() == "true")
                {
                    if ( UserService.SaveUnbound(GetUserConn(),model.BillNumberId, model.ServiceDeviceID, comtoken, GetUserID()))
                    {

                        resulterr.Message = results1.ResultDataValue.ToString();
                        resulterr.ResCode = 1;
                        return JsonHelper.ToJsonString(resulterr);
                    }
                    else
                    {
                        resulterr.Message = results1.ResultDataValue.ToString()+ "--修改绑定到解绑的账户表失败";
                        resulterr.ResCode = 2;
                        return JsonHelper.ToJsonString(resulterr);
                    }

                }
                else if (results1.Result.ToString() == "false")
                {
                    // The "false" branch calls a different SaveUnbound overload, keyed by
                    // GDeviceId and without ServiceDeviceID.
                    if (UserService.SaveUnbound(GetUserConn(), model.GDeviceId, comtoken, GetUserID()))
                    {
                        resulterr.Message = results1.ResultDataValue.ToString();
                        resulterr.ResCode = 3;
                        return JsonHelper.ToJsonString(resulterr);
                    }
                    else
                    {
                        resulterr.Message = results1.ResultDataValue.ToString()+  "--修改绑定到解绑的账户表失败";
                        resulterr.ResCode = 4;
                        return JsonHelper.ToJsonString(resulterr);
                    }

                }
                else
                {
                    resulterr.Message = results1.ResultDataValue.ToString();
                    resulterr.ResCode = 5;
                    return JsonHelper.ToJsonString(resulterr);
                }
            }
            catch (Exception e)
            {
                // Network, parsing and save failures all end here with one generic message; the
                // exception detail is not returned.
                resulterr.Message = "连接服务器出现异常";
                resulterr.ResCode = 6;
                return JsonHelper.ToJsonString(resulterr);
            }
        }
        /// <summary>
        /// Posts a "devicestate" request and returns the concatenated inner text of every child of
        /// the reply's root element. Callers treat that string as JSON.
        /// </summary>
        private string tijiaozc(string billnumberid, string guuid, string imiee, string loginname, string state) {

            string hard = DBUtility.WLTPubClass.PCHardWareInfo;
            // Both null and whitespace-only login names are sent as "".
            if (string.IsNullOrWhiteSpace(loginname))
            {
                loginname = "";
            }
            Dictionary<string, object> obj = new Dictionary<string, object>();

            obj.Add("versioninfo", JsonHelper.ToJsonString(wltver));
            obj.Add("returndatatype", "1");
            obj.Add("productype", "1");
            obj.Add("IMEI", imiee);
            obj.Add("loginname", loginname);
            // billnumberid is trimmed here, so a null value would throw; SaveUnbound fills it in
            // before calling.
            obj.Add("billnumberid", billnumberid.Trim());
            obj.Add("companyname", GetUserConn().Trim());
            obj.Add("state", state);
            obj.Add("regtype", "0");


            string url = address + "service";
            XmlDocument XDoc = XmlHelper.postHttp(url, "devicestate", obj);
            XmlNodeList registoInformationList = XDoc.DocumentElement.ChildNodes;
            string _guuid = string.Empty;
            foreach (XmlNode _registoInformation in registoInformationList)
            {
                _guuid += _registoInformation.InnerText;
            }
            return _guuid;
        }
        /// <summary>
        /// 数据恢复
        /// </summary>
        /// <param name="model"></param>
        private void Recovery(UnboundModel model) {
            string hard = DBUtility.WLTPubClass.PCHardWareInfo;
            Dictionary<string, object> obj = new Dictionary<string, object>();
            if (string.IsNullOrWhiteSpace(model.GDeviceId))
            {
                model.GDeviceId = "";
            }
            obj.Add("versioninfo", JsonHelper.ToJsonString(wltver));
            obj.Add("IMEI", model.GDeviceId);
            obj.Add("companyname", GetUserConn().Trim());
            obj.Add("regtype", "0");
            string url = address + "service";
            XmlDocument XDoc = XmlHelper.postHttp(url, "devicestate", obj);
            XmlNodeList registoInformationList = XDoc.DocumentElement.ChildNodes;
            string _guuid = string.Empty;
            foreach (XmlNode _registoInformation in registoInformationList)
            {
                _guuid += _registoInformation.InnerText;
            }
            string guid = _guuid;
        }
        /// <summary>
        /// 服务器deviceID
        /// </summary>
        private void GetServiceDeviceID()
        {
            string hard = DBUtility.WLTPubClass.PCHardWareInfo;
            Dictionary<string, object> obj = new Dictionary<string, object>();
            obj.Add("versioninfo", JsonHelper.ToJsonString(wltver));
            obj.Add("logintype", "0");
            obj.Add("companyname", GetUserConn().Trim());
            obj.Add("returndatatype", "json");
            string url = address + "service";
            XmlDocument XDoc = XmlHelper.postHttp(url, "resetlogin", obj);
            XmlNodeList registoInformationList = XDoc.DocumentElement.ChildNodes;
            string _guuid = string.Empty;
            foreach (XmlNode _registoInformation in registoInformationList)
            {
                _guuid += _registoInformation.InnerText;
            }
            try
            {

            var daterer = JsonConvert.DeserializeObject<List<Model.RegisterUserInfo>>(_guuid);
            for (int i = 0; i < daterer.Count; i++)
            {
                DataTable dle = UserService.GetOrderTables(GetUserConn(),
                    daterer[i].DeviceID, GetUserConn(), GetUserID());
                // Inside GetServiceDeviceID, a device row is inserted only when GetOrderTables
                // returns rows for that DeviceID.
                if (dle.Rows.Count > 0)
                {
                    string Cleveragent = "0";
                    // Remote State "-1" stores IsClever "1"; every other state stores "0".
                    if (daterer[i].State == "-1")
                    {
                        Cleveragent = "1";
                    }
                    else
                    {
                        Cleveragent = "0";
                    }

                    // DeviceID and ActiveDes have their quotes doubled, and a null becomes "".
                    // Each inserted row gets a new GenerateId value as its UserID.
                    string sql = "insert into userinfo ([UserID], [132], [232], [IsClever], [ActivedDes], createdtime) select '" + GenerateId() + "', '"
                        + (daterer[i].DeviceID ?? "").Replace("'", "''") + "' , '" + GetUserConn() + "','" + Cleveragent + "','"
                        + (daterer[i].ActiveDes ?? "").Replace("'", "''") + "', getdate()";

                    bool fdp = SqlHelper.ExecuteSqlBools(GetUserConn(), sql, GetUserID());
                }
            }
            }
            catch (Exception e)
            {
              
            }
        }
        /// <summary>
        /// 批量解绑
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string SaveUnboundAllList(UnboundModel model)
        {
            var resulterr = new WebResResult();
            string comtoken = GetUserConn();
            string result = string.Empty;
            // The admin cookie value is sent as the GUID field of the request. This line and the
            // key below run before the try block, so their failures are not turned into JSON.
            string hard = Request.Cookies["admin"].Value;
           
            // The secret key is the product version followed by the first 32 characters of
            // setMD5Str2 over the hardware info; output shorter than 32 characters throws here.
            string imiee = wltver.Version + WebServiceHandle.setMD5Str2( WLTPubClass.PCHardWareInfo).Substring(0, 32);
            
            try
            {
                ServiceRequest request1 = ServiceRequestFactory.CreatServiceReqest();
                var re1 = ResultReturnFactory.CreatpositionResult<Model.Web_Query.SubmitDeviceOperateModel>();
                // Two layers of encryption: re1 is serialized and encrypted into REQUESTCONTENT,
                // then the whole request is serialized and encrypted again and sent as
                // "deviceinfo".
                request1.REQUESTCODE = "1010";
                request1.REQUESTTIME = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

                    re1.GUID = hard;//硬件信息
                    re1.SECRETKEY = imiee;
                    re1.COMPANYTOKEN = GetUserConn();
                re1.ORDERCODE = model.BillNumberId;
                request1.REQUESTCONTENT = BastDESCode.EncryptString(JsonHelper.ToJsonString(re1));
                var data = BastDESCode.EncryptString(JsonHelper.ToJsonString(request1));
                Dictionary<string, object> obj = new Dictionary<string, object>();
                obj.Add("versioninfo", JsonHelper.ToJsonString(wltver));
                obj.Add("returndatatype", "json");
                obj.Add("productype", "json");
                obj.Add("deviceinfo", data);
                string url = address + "service";
                // The reply is loaded as XML, and each listed node's "resultdatavalue" child text
                // is joined into the JSON string. A node without that child throws and is reported
                // with ResultDataValue1=1.
                var xmlstr = XmlHelper.postHttp(url, 1010, obj);
                XmlDocument XDoc = XmlHelper.CreateXmlDoc(xmlstr);
                XmlNodeList registoInformationList = XmlHelper.GetXmlNodeList(XDoc);

                string _guuid = string.Empty;
                foreach (XmlNode _registoInformation in registoInformationList)
                {
                    _guuid += _registoInformation["resultdatavalue"].InnerText;
                }

                var resultss = JsonConvert.DeserializeObject<Model.Web_Query.ServiceRequestOfResBack<Model.Web_Query.BackDeviceOperateModel>>(_guuid);
                // ResultDataValue1 codes: 10 when the remote unbind succeeds and More is "1", 11
                // when More is "0", and 2 for any other More. A remote failure gives 0, and an
                // exception gives 1.
                if (resultss.ResultCode == "1")//对方服务器解绑成功
                {
                    if (resultss.ResultData.More == "1")//对方存在公安版
                    {
                        resulterr.ResultDataValue = resultss.ResultData.Message.ToString() + "服务器存在公安版无法解绑";
                        resulterr.ResultDataValue1 = 10;
                        obj = ServiceDataUploadFactory.CreateServiceDataUpload("", "", "", "", imiee, address, hard
                            , JsonHelper.ToJsonString(wltver), "51");
                     
                        // For each entry in BindingCommon.commoncomokList, a connection is built
                        // from that entry's init info and a delete on userinfo is run before the
                        // code-10 reply is returned.
                        foreach (var ss in (BindingCommon.commoncomokList))
                        {
                           
                           
                            DbContext doct = DbContext.CreateConnection(
                                DBManager.InitDBInfo.GetInitDBinfo(ss, false));
                            {
                               var ff= doct.ExecuteNonQuery(string.Format("delete userinfo where  [era]='{0}' and [232]= '{0}'", "",
                                            Request.Cookies["admin"].Value), null);

                            };
                        }
                        return JsonHelper.ToJsonString(resulterr);
                    }
                    else if (resultss.ResultData.More == "0")//对方存在公共版
                    {
                        resulterr.ResultDataValue = resultss.ResultData.Message.ToString();
                        resulterr.ResultDataValue1 = 11;
                        return JsonHelper.ToJsonString(resulterr);
                    }
                    else
                    {
                        resulterr.ResultDataValue = resultss.ResultData.Message.ToString();
                        resulterr.ResultDataValue1 = 2;
                        return JsonHelper.ToJsonString(resulterr);
                    }
                }
                else
                {
                    resulterr.ResultDataValue = resultss.Message.ToString();
                    resulterr.ResultDataValue1 = 0;
                    return JsonHelper.ToJsonString(resulterr);
                }
            
            }
            catch (Exception e)
            {
                resulterr.ResultDataValue = string.Format("解绑异常:{0}", DebugHelper.GetAllErrorInfo(e));
                resulterr.ResultDataValue1 = 1;
                return JsonHelper.ToJsonString(resulterr);
            }
        }
        /// <summary>
        /// Compares device entries by GDEVICEID alone, using ordinal string equality. Two null ids
        /// count as equal in Equals, but GetHashCode throws when GDEVICEID is null.
        /// </summary>
        public class MyCompare : IEqualityComparer<Model.Web_Query.BackServerDeviceList>
        {
            public bool Equals(Model.Web_Query.BackServerDeviceList x, Model.Web_Query.BackServerDeviceList y)
            {
                return string.Equals(x.GDEVICEID, y.GDEVICEID);
            }

            public int GetHashCode(Model.Web_Query.BackServerDeviceList obj)
            {
                return obj.GDEVICEID.GetHashCode();
            }
        }
        #endregion


    }
}

/*
 * Drives the pages reached after login through HTTP, with `Send` attaching the login cookie to
 * each request and failing the test on any non-success status. Each test first gets a cookie from
 * `LoginCookie`, optionally scripts answers through `server.Results`, calls an endpoint, then
 * checks the reply and the database commands recorded in `server.Commands`. `server.Results` maps
 * a command's text to the rows it should answer, and a null result stands for no rows. `Form`
 * builds form posts from key/value pairs and `Body` builds JSON posts. The phone-binding tests are
 * the only ones that read back data written by earlier calls.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Tests.Support;
using Xunit;

namespace EVTAVIA.Tests
{
    /// <summary>
    /// The pages after login: WLTManage, WorkBench and Shop, with the forms ticket that the web login writes.
    /// </summary>
    public class WebPagesTests : MobileServiceTestBase
    {
        public WebPagesTests(RecordingSiteFixture site)
            : base(site)
        {
        }

        /// <summary>
        /// Sends one request with the given cookie and returns the body. The status assertion puts
        /// the URL and body in its message, so a failing page shows what the server answered.
        /// </summary>
        private async Task<string> Send(HttpMethod method, string url, string cookie, HttpContent content = null)
        {
            var request = new HttpRequestMessage(method, url) { Content = content };
            request.Headers.Add("Cookie", cookie);
            HttpResponseMessage response = await client.SendAsync(request);
            string body = await response.Content.ReadAsStringAsync();
            Assert.True(response.IsSuccessStatusCode, url + ": " + body);
            return body;
        }

        private static FormUrlEncodedContent Form(params string[] pairs)
        {
            var values = new Dictionary<string, string>();
            // Reads the arguments as key, value, key, value. A trailing key with no value is
            // dropped, so Form("a", "1", "b") posts only a=1. A repeated key keeps its last value.
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                values[pairs[i]] = pairs[i + 1];
            }
            return new FormUrlEncodedContent(values);
        }

        private static StringContent Body(object json)
        {
            // Serializes with Json.NET and sends it as UTF-8 with the JSON content type.
            return new StringContent(JsonConvert.SerializeObject(json), Encoding.UTF8, "application/json");
        }

        [Fact]
        public async Task PagesRenderWithATicketAndRedirectToTheLoginWithout()
        {
            // Requests a page without a cookie to check how anonymous requests are handled.
            HttpResponseMessage anonymous = await client.GetAsync("WLTManage/AlertUserConfiguration");
            // Checks the URI of the final request rather than the status code. This only passes if
            // the client followed the redirect to the login page.
            Assert.Contains("/Login/V_Login", anonymous.RequestMessage.RequestUri.ToString());

            string cookie = await LoginCookie("ROOT01");

            // Each page is recognised by its heading text, so changing a heading breaks these
            // checks.
            Assert.Contains("<h1>预警用户管理</h1>", await Send(HttpMethod.Get, "WLTManage/AlertUserConfiguration", cookie));
            Assert.Contains("<h1>前台全局配置</h1>", await Send(HttpMethod.Get, "WLTManage/FrontDeskGlobalConfiguration", cookie));
            Assert.Contains("<h1>工作台设置</h1>", await Send(HttpMethod.Get, "WorkBench/TableSetting", cookie));
        }

        [Fact]
        public async Task PhoneBindingIsSavedListedAndDeletedOnMariaDb()
        {
            string cookie = await LoginCookie("ROOT01");
            // A random eight-character user id keeps this test's binding apart from rows left by
            // other runs.
            string user = "U" + System.Guid.NewGuid().ToString("N").Substring(0, 8);

            // The endpoint answers a JSON-quoted string, so the expected value keeps its quotes.
            Assert.Equal("\"操作成功\"", await Send(HttpMethod.Post, "WLTManage/updateBindingPnoneMode", cookie, Form("userid", user, "guid", "PHONE-1")));
            // The body is parsed as a token and its text is parsed again. If the body is a JSON
            // string holding JSON, `ToString` of the string token yields the inner text. If the
            // body is an object, it yields the object's JSON. Either way `listed` ends up as the
            // object.
            JObject listed = JObject.Parse(JToken.Parse(await Send(HttpMethod.Post, "WLTManage/GetBindingPnoneMode?startTime=(0)&endTime=(2000000000)", cookie,
                Form("pagesize", "100", "page", "0", "typeid", ""))).ToString());
            Assert.Contains(listed["rows"], row => (string)row["userid"] == user && (string)row["guid"] == "PHONE-1");

            Assert.Equal("\"操作成功\"", await Send(HttpMethod.Post, "WLTManage/delBindingPnoneMode", cookie, Form("userid", user)));
            JObject after = JObject.Parse(JToken.Parse(await Send(HttpMethod.Post, "WLTManage/GetBindingPnoneMode?startTime=(0)&endTime=(2000000000)", cookie,
                Form("pagesize", "100", "page", "0", "typeid", ""))).ToString());
            // After the delete, no row for the user may be listed.
            Assert.DoesNotContain(after["rows"], row => (string)row["userid"] == user);
            // A delete with an empty user id answers the other quoted text and is not treated as a
            // success.
            Assert.Equal("\"操作失败\"", await Send(HttpMethod.Post, "WLTManage/delBindingPnoneMode", cookie, Form("userid", "")));
        }

        [Fact]
        public async Task OneUserIsBoundInEachAccountSetAndTheSaasLoginAsksForItsOwn()
        {
            string user = "U" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            // The same login is used in two account sets, so each cookie carries a different set.
            string first = await LoginCookie("ROOT01", "ZT001");
            string second = await LoginCookie("ROOT01", "ZT002");
            await Send(HttpMethod.Post, "WLTManage/updateBindingPnoneMode", first, Form("userid", user, "guid", "PHONE-A"));
            // Binds the same user id to a different phone in each set. If bindings were shared
            // across sets, the second call would overwrite the first.
            await Send(HttpMethod.Post, "WLTManage/updateBindingPnoneMode", second, Form("userid", user, "guid", "PHONE-B"));

            foreach (var bound in new[] { new { Cookie = first, Phone = "PHONE-A" }, new { Cookie = second, Phone = "PHONE-B" } })
            {
                JObject listed = JObject.Parse(JToken.Parse(await Send(HttpMethod.Post, "WLTManage/GetBindingPnoneMode?startTime=(0)&endTime=(2000000000)", bound.Cookie,
                    Form("pagesize", "100", "page", "0", "typeid", ""))).ToString());
                // `Single` also fails if the user shows up twice in one set's list.
                Assert.Equal(bound.Phone, (string)listed["rows"].Single(row => (string)row["userid"] == user)["guid"]);
            }

            // The SaaS login of that user asks for a binding in the login's own account set.
            AnswerLoginAs(user);
            // The user has a binding in ZT002, so the SaaS login there answers errcode "0".
            Assert.Equal("0", (string)(await SaasLogin(SaasLoginData("ZT002")))["errcode"]);
            // ZT003 has no binding for this user, so the same login there answers a different
            // code.
            Assert.Equal("errorcode_7", (string)(await SaasLogin(SaasLoginData("ZT003")))["errcode"]);
            // Removes the binding made with the first cookie.
            await Send(HttpMethod.Post, "WLTManage/delBindingPnoneMode", first, Form("userid", user));
        }

        [Fact]
        public async Task UserRightsArePagedInTheUsersAccountSet()
        {
            string cookie = await LoginCookie("ROOT01");
            // Every recorded command is answered with one row, so the single list query gets it.
            server.Results = sql => Rows("RightName", "开单");

            JObject result = JObject.Parse(JToken.Parse(await Send(HttpMethod.Post, "WLTManage/GetUserRightsList?Keyword=开", cookie, Form("pagesize", "20", "page", "2"))).ToString());

            // `Single` also checks that the page issues exactly one command.
            TdsRecorder.Command sent = server.Commands.Single();
            Assert.Equal("BLLUserRights_SelectUserRightsList", sent.Text);
            // The login name, the posted page number and the keyword from the query string reach
            // the procedure's parameters unchanged.
            Assert.Equal(new[] { "ROOT01", "2", "开" }, new[] { sent.Parameters["@userLogin"], sent.Parameters["@page"], sent.Parameters["@Keyword"] });
            Assert.Equal("开单", (string)result["rows"][0]["RightName"]);
        }

        [Fact]
        public async Task PromotionCustomersFallBackToTheUsersPriceType()
        {
            string cookie = await LoginCookie("ROOT01");
            // Only the system-key lookup is answered, with "P9". Every other command returns null.
            server.Results = sql => sql == "UserKeyHelper_GetSystemKey" ? Rows("Key", "P9") : null;

            JObject result = JObject.Parse(await Send(HttpMethod.Get, "WLTManage/GetPromoEtype?btypeid=B1&pagesize=20&page=1", cookie));

            List<TdsRecorder.Command> sent = server.Commands;
            // The key lookup runs first, so its value is available to the third command.
            Assert.Equal(new[] { "UserKeyHelper_GetSystemKey", "BasePageHelper_GetDataTable", "PromoRebate_GetPromoEtypeListByBTid" }, sent.Select(c => c.Text));
            // Traced: the lookup answers "P9", and that value becomes the third command's
            // `@billNid`.
            Assert.Equal("P9", sent[2].Parameters["@billNid"]);
            // All three commands run in the cookie's account set.
            Assert.All(sent, c => Assert.Equal("ZT001", c.Database));
            Assert.True((bool)result["hasMore"]);
        }

        [Fact]
        public async Task CustomerClassChangeIsSavedThenLogged()
        {
            string cookie = await LoginCookie("ROOT01");
            // The save procedure answers "0", and the controller sends that text back as the whole
            // reply.
            server.Results = sql => sql == "BaseService_Belrator_SaveCustomeresType" ? Rows("Result", "0") : null;

            string answer = await Send(HttpMethod.Post, "WLTManage/SetCustomeresClass", cookie, Body(new { CustomerIDS = "C1,C2", OrgList = new[] { new { OrgID = "7" } } }));

            List<TdsRecorder.Command> sent = server.Commands;
            Assert.Equal("0", answer);
            // The log command runs only after the save, in that order.
            Assert.Equal(new[] { "BaseService_Belrator_SaveCustomeresType", "GetWLTCCustomerClassLog" }, sent.Select(c => c.Text));
            Assert.All(sent, c => Assert.Equal("ZT001", c.Database));
            Assert.Equal("C1,C2", sent[0].Parameters["@CustomerIDS"]);
            // The log description embeds the org id "7" and the first customer id in SQL text, as
            // this fragment shows.
            Assert.Contains("客户的客户分类调整为：','2'  select '7'  union all select 'C1'", sent[1].Parameters["@Desc"]);
        }

        [Fact]
        public async Task CustomerAreaReplacesTheBrowseAreasOfTheChosenCustomers()
        {
            string cookie = await LoginCookie("ROOT01");
            // Only the query that reads browse areas is answered, here with two rows, A1 and A2.
            server.Results = sql => sql.StartsWith("SELECT BTypeBrowseArea") ? Rows("BTypeBrowseArea", "A1", "A2") : null;

            // `Param` holds a quote, and the values of `Items` become the customer ids.
            string answer = await Send(HttpMethod.Post, "WLTManage/SetCustomeresArea", cookie, Body(new { Param = "G'1", Items = new { a = "B1", b = "B2" } }));

            List<TdsRecorder.Command> sent = server.Commands;
            Assert.Equal("Encrypt_AESSucceeded", answer);
            // The ids are read from the values of `Items`, not from its keys.
            Assert.Equal("SELECT BTypeBrowseArea FROM BType WHERE BTypeRecID IN ('B1','B2')", sent[0].Text);
            // Traced: two area rows give two SELECTs joined by UNION ALL. The quote in G'1 is
            // doubled inside the SQL literals.
            Assert.Contains("DELETE FROM BTypeBrowseArea WHERE BTypeGUID = @stringObject; INSERT INTO BTypeBrowseArea ( BTypeGUID, BrowseArea ) SELECT 'G''1', 'A1' UNION ALL SELECT 'G''1', 'A2'", sent[1].Text);
            // The delete takes the same id as a parameter, where the quote stays single.
            Assert.Equal("G'1", sent[1].Parameters["@stringObject"]);
        }

        [Fact]
        public async Task RegistrationFieldsLevelCheckAndAdminRoleAnswerTheirTexts()
        {
            string cookie = await LoginCookie("ROOT01");
            // The principal query answers "admin" and every other command answers "1".
            server.Results = sql => Rows("Result", sql == "ShiroExtension_GetPrincipal" ? "admin" : "1");

            Assert.Equal("ok", await Send(HttpMethod.Post, "WLTManage/SaveModifyBtype", cookie, Form("chjh", "CH1")));
            Assert.Equal("success", await Send(HttpMethod.Post, "WLTManage/DelBtypeLeveles", cookie, Form("typeID", "L1")));
            JObject role = JObject.Parse(await Send(HttpMethod.Post, "WLTManage/GetDifBillUserField", cookie));

            // Each of the three posts issues one command, in call order.
            Assert.Equal(new[] { "ManageBLL_UpdateRegister", "BTypeLevelLogic_IsOrWu_CustomerLevAndBType", "ShiroExtension_GetPrincipal" }, server.Commands.Select(c => c.Text));
            Assert.Equal("CH1", server.Commands[0].Parameters["@chjh"]);
            // Only the first two commands are checked for the account set.
            Assert.Equal(new[] { "ZT001", "ZT001" }, server.Commands.Take(2).Select(c => c.Database));
            // The principal lookup gets the signed-in login name.
            Assert.Equal("ROOT01", server.Commands[2].Parameters["@loginName"]);
            // An "admin" principal comes back as recode "1".
            Assert.Equal("1", (string)role["recode"]);
        }

        [Fact]
        public async Task GrowerCommissionReportRunsItsProcedureForTheSignedInUser()
        {
            string cookie = await LoginCookie("ROOT01");

            JObject result = JObject.Parse(await Send(HttpMethod.Post, "WLTManage/GetWorkerPercentageReportDetail", cookie, Form("WTAreaCode", "M1", "PageSize", "0")));

            TdsRecorder.Command sent = server.Commands.Single();
            Assert.Equal("usp_get_worker_percentage_report_detail_paginated", sent.Text);
            // A posted page size of "0" reaches the procedure as an empty string, and the market
            // comes from `WTAreaCode`.
            Assert.Equal(new[] { "7", "M1", "" }, new[] { sent.Parameters["@user_no"], sent.Parameters["@market"], sent.Parameters["@page_size"] });
            // No answer is scripted here, yet the reply's `ResCode` is 1.
            Assert.Equal(1, (int)result["ResCode"]);
        }

        [Fact]
        public async Task BaseDataInterfaceReadsSystemValuesAndTheAppVersion()
        {
            string cookie = await LoginCookie("ROOT01");

            await Send(HttpMethod.Post, "WLTManage/GetSysdataValues", cookie, Form("TypeValues", "Unit"));
            string version = await Send(HttpMethod.Post, "WLTManage/GetappVersion", cookie);

            // Only the system-value query is recorded, so reading the app version sends no
            // command.
            TdsRecorder.Command sent = server.Commands.Single();
            // The exact SQL text is compared, including its row limit and column list.
            Assert.Equal("SELECT Top 1000 ID, Zwmc, Ywmc, Sname, Spid, RowUUID FROM Select_Sysdata WHERE (Type = @Type)", sent.Text);
            Assert.Equal("Unit", sent.Parameters["@Type"]);
            Assert.Equal("ZT001", sent.Database);
            // The version comes back as a JSON-quoted string.
            Assert.Equal("\"1.0.0\"", version);
        }

        [Fact]
        public async Task ProductImagesAreListedAndDeletedForTheRequestedType()
        {
            string cookie = await LoginCookie("ROOT01");
            // The download-permission check answers "1". The image commands get no rows.
            server.Results = sql => sql == "GraspBaseData_IsAllowDownloadWebProductBaseData" ? Rows("Result", "1") : null;

            await Send(HttpMethod.Post, "WLTManage/GetPTypeImageList", cookie, Form("PTypeID", "P7"));
            await Send(HttpMethod.Post, "WLTManage/DeletePTypeImage", cookie, Form("PTypeID", "P7", "Nub", "2"));

            // Only commands whose text names the image table are checked. The list and the delete
            // both pass the requested type id.
            Assert.Equal(new[] { "P7", "P7" }, server.Commands.Where(c => c.Text.Contains("Select_PTypeImages")).Select(c => c.Parameters["@TypeID"]));
        }

        [Fact]
        public async Task WorkbenchHideCopiesTheDefaultSettingAndOrderIsInserted()
        {
            string cookie = await LoginCookie("ROOT01");

            // Both endpoints answer JSON-quoted texts.
            Assert.Equal("\"OK\"", await Send(HttpMethod.Post, "WorkBench/UpdataSetIshied", cookie, Form("isHide", "true", "BillName", "销售单")));
            Assert.Equal("\"Done\"", await Send(HttpMethod.Post, "WorkBench/WorBenchOrder", cookie, Body(new { Order = new[] { new { BillNumber = "11" }, new { BillNumber = "45" } } })));

            List<TdsRecorder.Command> sent = server.Commands;
            // The posted values are written straight into the procedure call's text.
            Assert.Equal("exec Pro_WorkbenchSetHide 'true','销售单'", sent[0].Text);
            // The hide setting is rewritten by deleting the bill's row and inserting it again in
            // one batch.
            Assert.StartsWith("Delete from Com_WorkbenchSet Where BillName='销售单';Insert into Com_WorkbenchSet", sent[1].Text);
            // Traced: the order is numbered from 1 in posting order, so bill 11 becomes row 1 and
            // bill 45 row 2, all in one batch.
            Assert.Equal("Insert into Com_WorkbenchOrder (RowNo,BillNumber) values ('1','11');Insert into Com_WorkbenchOrder (RowNo,BillNumber) values ('2','45');", sent[2].Text);
        }

        [Fact]
        public async Task ShopMoneyTypePageShowsTheMoneyType()
        {
            string cookie = await LoginCookie("ROOT01");
            // Every command answers one money-type row.
            server.Results = sql => Rows("MoneyTypeName", "运费");

            string page = await Send(HttpMethod.Get, "Shop/V_UpdateMoneyType?MoneyTypeId=M3", cookie);

            TdsRecorder.Command sent = server.Commands.Single();
            Assert.Equal("ShopWeiXinBLL_GetMoneyType", sent.Text);
            Assert.Equal("M3", sent.Parameters["@MoneyTypeId"]);
            Assert.Equal("ZT001", sent.Database);
            // The page must show the name that the procedure answered.
            Assert.Contains("MoneyTypeName：运费", page);
        }

        [Fact]
        public async Task ExistsPhoneNumberLooksUpTheShanghaiNumberAndAnswersTheCustomerCode()
        {
            string cookie = await LoginCookie("ROOT01");
            // One row whose phone contains a quote is returned for every command.
            var found = new DataTable();
            found.Columns.Add("BtType");
            found.Columns.Add("CusContactWayTelphone");
            found.Rows.Add("客户甲", "021'1");
            server.Results = sql => found;

            JObject result = JObject.Parse(await Send(HttpMethod.Post, "WLTManage/ExistsPhoneNumber", cookie,
                Body(new { TableList = new[] {
                    new { Prov = "上海", CustomerContactWay = "021'1", ExtraWhere = "AND CusStop = 0", CustomerCode = "C1" },
                    new { Prov = "北京", CustomerContactWay = "010", ExtraWhere = "", CustomerCode = "C2" } } })));

            // The first entry's phone is written into the SQL text with its quote doubled, and its
            // `ExtraWhere` is appended as given.
            Assert.Equal("SELECT DISTINCT CusName AS BtType,CusContactWayTelphone  FROM YY_Customer WHERE CusContactWayTelphone = '021''1' AND CusStop = 0", server.Commands[0].Text);
            // The second recorded command does not carry the Shanghai number.
            Assert.DoesNotContain("021", server.Commands[1].Text);
            Assert.Equal(1, (int)result["Code"]);
            // The match is reported with the customer code of the entry it came from.
            Assert.Equal("C1", (string)result["data"][0]["CusCode"]);
        }

        [Fact]
        public async Task SubmitCustomerRunsTheEditionProcedureForTheLogin()
        {
            string cookie = await LoginCookie("ROOT01");
            // Every command answers "1".
            server.Results = sql => Rows("Result", "1");

            JObject result = JObject.Parse(await Send(HttpMethod.Post, "WLTManage/SubmitCustomer", cookie,
                Body(new { TableList = new[] { new { CustomerCode = "C1", CustomerContactWay = "13800000000" } } })));

            TdsRecorder.Command sent = server.Commands.Single();
            Assert.Equal("BaseWEBEditionName_UpdateCustomerInfo", sent.Text);
            // The procedure takes a base name of "BS" and the posted table list as JSON text.
            Assert.Equal("BS", sent.Parameters["@BaseName"]);
            Assert.Contains("\"CustomerCode\":\"C1\"", sent.Parameters["@TableList"]);
            // Only the length of this parameter, 32 characters, is checked.
            Assert.Equal(32, sent.Parameters["@DispatchEquipment"].Length);
            Assert.Equal(1, (int)result["Code"]);
        }

        [Fact]
        public async Task CollectionPageRendersAndItsRowsComeFromTheEditionProcedure()
        {
            string cookie = await LoginCookie("ROOT01");
            // Every command answers one row, so the data query's rows come from this.
            server.Results = sql => Rows("Nub", "N1");

            // The page itself issues no command, since `Single` below sees only one.
            Assert.Contains("<h1>达量采集往来通信展示</h1>", await Send(HttpMethod.Get, "WLTManage/CollectionInformation", cookie));
            JObject result = JObject.Parse(await Send(HttpMethod.Post, "WLTManage/GetCollectionData", cookie));

            TdsRecorder.Command sent = server.Commands.Single();
            Assert.Equal("BaseWEBEditionName_GetCollectionData", sent.Text);
            Assert.Equal("BS", sent.Parameters["@BaseName"]);
            Assert.Equal(1, (int)result["Code"]);
            // The answered row is passed through in `data`.
            Assert.Equal("N1", (string)result["data"][0]["Nub"]);
        }

        [Fact]
        public async Task DeleteCollectionInfoDeletesByNumberAndRefusesAnEmptyOne()
        {
            string cookie = await LoginCookie("ROOT01");

            // An empty number is refused before any command runs.
            JObject empty = JObject.Parse(await Send(HttpMethod.Post, "WLTManage/DeleteCollectionInfo", cookie, Form("Nub", "")));
            // Checked before the second post, because that post adds a command.
            Assert.Empty(server.Commands);
            JObject deleted = JObject.Parse(await Send(HttpMethod.Post, "WLTManage/DeleteCollectionInfo", cookie, Form("Nub", "N1")));

            Assert.Equal("单号不能为空！", (string)empty["Msg"]);
            Assert.Equal(2, (int)empty["Code"]);
            TdsRecorder.Command sent = server.Commands.Single();
            // The number is passed as a parameter, and surrounding whitespace in the text is
            // ignored.
            Assert.Equal("Delete From DailyAccountInfo Where Nub = @p0", sent.Text.Trim());
            Assert.Equal("N1", sent.Parameters["@p0"]);
            Assert.Equal("ZT001", sent.Database);
            // A successful delete answers `Msg` as the text "true".
            Assert.Equal("true", (string)deleted["Msg"]);
        }
    }
}

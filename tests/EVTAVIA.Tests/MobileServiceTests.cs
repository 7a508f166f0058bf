/*
 * Tests the site's mobile web service over HTTP, with a shared fixture whose connection string
 * points SqlClient at a TdsRecorder on local port 14331. The collection fixture starts the site
 * and recorder once for every test class in the RecordingSite collection. Each test's base
 * constructor clears the recorder, so earlier tests leave nothing behind. Call wraps a request as
 * a JSON string inside BelratorValue, Post unwraps the service's d field, and the login helpers
 * obtain a forms cookie. Tests check that refused requests send no SQL and that accepted ones
 * reach the expected procedures.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Tests.Support;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EVTAVIA.Tests
{
    /// <summary>
    /// The site with its ConnName (Local.config) pointed at a TDS recorder on this machine.
    /// </summary>
    public sealed class RecordingSiteFixture : SiteFixture
    {
        /// <summary>
        /// Must match the port in the connection string below. Pooling=false makes every open a new
        /// connection to the recorder, and Connect Timeout=5 bounds the wait when nothing is
        /// listening.
        /// </summary>
        private const int SqlPort = 14331;

        public RecordingSiteFixture()
            : base("server=127.0.0.1," + SqlPort + ";database=RALMEVELLogin_New;uid=sa;pwd=x;Pooling=false;Connect Timeout=5")
        {
            // The base constructor runs before this line, so the recorder starts after the site
            // part of the fixture.
            Recorder = new TdsRecorder(SqlPort);
        }

        public TdsRecorder Recorder { get; private set; }

        /// <summary>
        /// The recorder is stopped before the base fixture is disposed.
        /// </summary>
        public override void Dispose()
        {
            Recorder.Dispose();
            base.Dispose();
        }
    }

    /// <summary>
    /// The name must equal the one in the Collection attribute below. Tests in one collection share
    /// this fixture and do not run in parallel with each other.
    /// </summary>
    [CollectionDefinition("RecordingSite")]
    public class RecordingSiteCollection : ICollectionFixture<RecordingSiteFixture>
    {
    }

    /// <summary>
    /// AndroidWebSevice as the mobile client calls it: POST {"BelratorValue":"…"} as JSON, answer {"d":…}.
    /// </summary>
    [Collection("RecordingSite")]
    public abstract class MobileServiceTestBase
    {
        protected readonly HttpClient client;
        protected readonly TdsRecorder server;

        protected MobileServiceTestBase(RecordingSiteFixture site)
        {
            client = site.Client;
            server = site.Recorder;
            // The fixture is shared, so the recorded commands and the answer function of an
            // earlier test are cleared before each test.
            server.Clear();
            server.Results = null;
        }

        protected async Task<string> Call(string method, object request)
        {
            // The request is serialized twice: once into a JSON string, and again as the
            // BelratorValue field of the body.
            return await Post(method, new { BelratorValue = JsonConvert.SerializeObject(request) });
        }

        protected async Task<string> Post(string method, object body, string query = "")
        {
            var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            HttpResponseMessage response = await client.PostAsync("AndroidWebSevice.asmx/" + method + query, content);
            // For a string d, ToString yields its content without JSON quotes, so an expected
            // answer that still shows quotes means the service put JSON text into d. A response
            // without d makes the indexer return null and ToString throw.
            return JObject.Parse(await response.Content.ReadAsStringAsync())["d"].ToString();
        }

        /// <summary>
        /// The forms ticket that the web login issues (the operator's token of the mobile services); the recorder
        /// answers the login's query with an active user whose id is 7.
        /// </summary>
        protected async Task<string> LoginTicket(string user)
        {
            string cookie = await LoginCookie(user);
            // The ticket is everything after the first '=' of name=ticket.
            return cookie.Substring(cookie.IndexOf('=') + 1);
        }

        /// <summary>
        /// The forms cookie ("name=ticket") of that login.
        /// </summary>
        protected async Task<string> LoginCookie(string user, string dbName = "ZT001")
        {
            // The login query has to be answered before the request is sent, because the login
            // runs its SQL during the POST.
            AnswerLoginAs("7");
            HttpResponseMessage response = await client.PostAsync("Login/getLogin", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "username", user }, { "password", "pw" }, { "DBName", dbName }, { "EditionName", "BS" }
            }));
            // The forms cookie (.ASPXAUTH on .NET, .MONOAUTH on Mono) holds the encrypted ticket.
            string cookie = response.Headers.GetValues("Set-Cookie").Single(c => c.StartsWith("."));
            // Clearing here keeps the login's own SQL out of the commands a test later asserts on.
            server.Clear();
            server.Results = null;
            // Only name=value is kept; attributes such as the path after the first semicolon are
            // dropped.
            return cookie.Split(';')[0];
        }

        /// <summary>
        /// The recorder answers the web login's query with an active user of that id.
        /// </summary>
        protected void AnswerLoginAs(string id)
        {
            var users = new DataTable();
            users.Columns.Add("Id");
            users.Columns.Add("State");
            users.Rows.Add(id, "1");
            // Only SQL beginning with that select gets the users table; every other command gets
            // null.
            server.Results = sql => sql.StartsWith("select Id,State from Users") ? users : null;
        }

        /// <summary>
        /// The SaaS API's weblogin (a pretty-printed body {"Method":"weblogin",…,"ReqData":…}) and its JSON answer.
        /// </summary>
        protected async Task<JObject> SaasLogin(string reqData)
        {
            string body = JsonConvert.SerializeObject(new { Method = "weblogin", Date = "2024-03-05", ReqData = reqData }, Formatting.Indented);
            HttpResponseMessage response = await client.PostAsync("RalmevelSaasApi/WebSaasApiInterface", new StringContent(body, Encoding.UTF8, "application/json"));
            return JObject.Parse(await response.Content.ReadAsStringAsync());
        }

        /// <summary>The weblogin's ReqData for user ROOT01 in account set dbName.</summary>
        protected static string SaasLoginData(string dbName)
        {
            // ReqData is itself a JSON string holding a Data array with one user.
            return JsonConvert.SerializeObject(new { Data = new[] { new { username = "ROOT01", password = "pw", DBName = dbName, EditionName = "BS" } } });
        }

        protected static DataTable Rows(string column, params object[] values)
        {
            // A one-column table with one row per value, used as the recorder's answer.
            var table = new DataTable();
            table.Columns.Add(column);
            foreach (object value in values)
            {
                table.Rows.Add(value);
            }
            return table;
        }
    }

    public class MobileServiceTests : MobileServiceTestBase
    {
        public MobileServiceTests(RecordingSiteFixture site)
            : base(site)
        {
        }

        [Fact]
        public async Task LoginPasswordChangeAndPushBindingAreRefusedWithoutTheDevicesAuthorization()
        {
            var device = new { Mac = "00-1A-2B", Lic = "LIC-1", DatabaseApp = "ZT001", UserCode = "U01", PassWord = "pw", NewPassWord = "pw2" };

            foreach (string method in new[] { "Login", "LogUpdatePwd", "Pigeon" })
            {
                // All three methods give the same refusal for a device without authorization, and
                // the empty command list shows the refusal comes before any SQL.
                Assert.Equal("\"未找到对应的授权信息，请联系系统管理员\"", await Call(method, device));
            }
            Assert.Empty(server.Commands);
        }

        [Fact]
        public async Task AttendanceApprovalBillIsSubmittedToTheAccountSetProcedure()
        {
            // Every command is answered with one row whose Result is OK. The service returns it as
            // a JSON string, hence the quotes in the expected answer.
            server.Results = sql => Rows("Result", "OK");

            string answer = await Call("SubmitUserKaoQinAuditBill", new { DbName = "ZT001", BillID = "B01", BillCode = "KQ-1" });

            TdsRecorder.Command sent = server.Commands.Single();
            Assert.Equal("Belrator_UserKaoQin_SubmitUserKaoQinAuditBill", sent.Text);
            Assert.Equal("B01", sent.Parameters["@BillID"]);
            Assert.Equal("\"OK\"", answer);
        }

        [Fact]
        public async Task StockLinearReportAsksByPropertyTypeAndNeedsKeyAndToken()
        {
            // A request lacking a Token, one with an unknown LoginCode, and one carrying only Func
            // all get an empty answer without reaching the database.
            Assert.Equal("", await Call("GetStockLinearReport", new { Key = "k" }));
            Assert.Equal("", await Call("GetStockReport", new { PrincipalId = "P01", LoginCode = "unknown" }));
            Assert.Equal("", await Call("GetStockDetailReport", new { Func = "GetStockLinearInfo" }));
            Assert.Equal("", await Call("GetStockAreaReport", new { Func = "GetStockLinearInfo" }));
            Assert.Empty(server.Commands);

            server.Results = sql => Rows("PTypeID", "P01");
            string answer = await Call("GetStockLinearReport", new { Key = "k", Token = "t", Row_Page = 2, Num_Pagesize = 20, Sel_PropertyType = "颜色" });

            TdsRecorder.Command sent = server.Commands.Single();
            Assert.Equal("TaskReportBLL_GetStockLinearReport", sent.Text);
            // The procedure gets a fixed ReturnResult value alongside the requested property type,
            // and the answer's Table holds the recorder's rows.
            Assert.Equal("32892", sent.Parameters["@ReturnResult"]);
            Assert.Equal("颜色", sent.Parameters["@Sel_PropertyType"]);
            Assert.Equal("P01", (string)JObject.Parse(answer)["Table"][0]["PTypeID"]);
        }

        [Fact]
        public async Task ReceivableReportIsClosedToTheBlockedPhoneNumber()
        {
            // One EmployeeName value is refused with an empty answer before any SQL, while another
            // is passed through as the procedure's parameter.
            Assert.Equal("", await Call("GetBTypeAPTotalReport", new { EmployeeName = "13900000000", DbName = "ZT001" }));
            Assert.Empty(server.Commands);

            await Call("GetBTypeAPTotalReport", new { EmployeeName = "13800000000", DbName = "ZT001" });

            TdsRecorder.Command sent = server.Commands.Single();
            Assert.Equal("AndroidServiceHelper_GetBTypeAPTotalReport", sent.Text);
            Assert.Equal("13800000000", sent.Parameters["@EmployeeName"]);
        }

        [Fact]
        public async Task SubmittedPlanIsMarkedCopiedSentForReviewAndStoredAgain()
        {
            // Only Plan_Update is answered, with one affected row; every other command gets null.
            server.Results = sql => sql == "Plan_Update" ? Rows("Rows", 1) : null;

            string answer = await Call("GetPlan", new { PlanId = "PL-1", UserId = "U01", Content = "拜访客户", PlanState = "提交计划" });

            List<TdsRecorder.Command> sent = server.Commands;
            Assert.Equal("操作成功", answer);
            // The commands follow a fixed order: Plan_Update twice, the copy-record reset, an
            // insert into Tb_SubordinateCheck, then the WorkPlan row deleted and inserted again,
            // with Content passed as a parameter rather than in the text.
            Assert.Equal(new[] { "Plan_Update", "Plan_Update" }, sent.Take(2).Select(c => c.Text));
            Assert.Equal("update Tb_CompanyPlanCopyRecord set CopyState='0' where PlanId='PL-1' and CopyUserId='U01'", sent[2].Text);
            Assert.StartsWith("insert into Tb_SubordinateCheck", sent[3].Text);
            Assert.Equal("delete from WorkPlan where PlanId='PL-1'", sent[4].Text);
            Assert.StartsWith("insert into WorkPlan", sent[5].Text);
            Assert.Equal("拜访客户", sent[5].Parameters["@Content"]);
        }

        [Fact]
        public async Task DailyLogPagesWithSqlServerPaging()
        {
            await Call("GetDaily", new { PlanId = "PL-1", PageIndex = "2" });

            string sql = server.Commands.Single().Text;
            Assert.Contains("W.WorkPlanID=(select ID from WorkPlan where PlanId='PL-1')", sql);
            // PageIndex 2 with 20 rows a page skips 2 × 20 = 40 rows, so page indexes count from
            // zero here; the PlanId is written into the SQL text itself.
            Assert.EndsWith(" order by RecordTime desc offset 40 rows fetch next 20 rows only", sql);
        }

        [Fact]
        public async Task AttendanceStateNeedsTheClientSecretOfAnUnknownTerminal()
        {
            // ClientId 90 with a wrong secret gets an empty answer from one method and "1" from
            // the other, with no SQL sent. ClientId 80 below reaches the procedure without any
            // secret.
            Assert.Equal("", await Call("GetUserKaoQinState", new { ClientId = "90", ClientSecret = "guess", UserId = "U01" }));
            Assert.Equal("1", await Call("TodayDataa", new { ClientId = "90", ClientSecret = "guess" }));
            Assert.Empty(server.Commands);

            await Call("GetUserKaoQinState", new { ClientId = "80", UserId = "U01", NowDate = "2024-03-05" });

            TdsRecorder.Command sent = server.Commands.Single();
            Assert.Equal("Belrator_UserKaoQin_GetKaoQinCondition", sent.Text);
            Assert.Equal("2024-03-05", sent.Parameters["@NowDate"]);
        }

        [Fact]
        public async Task VersionTestAndVisitDetailAnswerThroughTheLoginToken()
        {
            JObject refused = JObject.Parse(await Call("TestVersion", new { LoginToken = "-1" }));
            // A LoginToken of -1 is refused before any SQL: with State False, Code 999 and Msg
            // Login by one method, and with "fault" by the other.
            Assert.Equal(new[] { "False", "999", "Login" }, new[] { (string)refused["State"], (string)refused["Code"], (string)refused["Msg"] });
            Assert.Equal("fault", await Call("VisitPlanCusInfo", new { LoginToken = "-1", LXR = "U01" }));
            Assert.Empty(server.Commands);

            server.Results = sql => Rows("Version", "9.1");
            JObject version = JObject.Parse(await Call("TestVersion", new { LoginToken = "T", adt = new { SysType = "Android" } }));
            await Call("VisitPlanCusInfo", new { LoginToken = "T", LXR = "U01", AddEntity = new { CusID = "C01", BP_VI_ID = "V01" } });

            Assert.Equal("True", (string)version["State"]);
            // Data is a JSON string holding the rows, so it is parsed a second time.
            Assert.Equal("9.1", (string)JArray.Parse((string)version["Data"])[0]["Version"]);
            // The two accepted calls are recorded in call order, each with its own procedure and
            // parameter.
            Assert.Equal("TestVersion_Get", server.Commands[0].Text);
            Assert.Equal("Android", server.Commands[0].Parameters["@SysType"]);
            Assert.Equal("Belrator_EmBaiCusPlann_VisitPlanCusInfo", server.Commands[1].Text);
            Assert.Equal("C01", server.Commands[1].Parameters["@CusID"]);
        }

        [Fact]
        public async Task AddressLookupFailsWithoutAGeocoderAddress()
        {
            // Without a geocoder address the service answers with its fixed error text. This
            // request goes through Post directly, not wrapped in BelratorValue.
            Assert.Equal("获取地址异常", await Post("GetAddress", new { lng = "116.4", lat = "39.9" }));
        }

        [Fact]
        public async Task StockOutBatchAssignmentAndUserDefaultsAnswerJson()
        {
            server.Results = sql => Rows("BatchNo", "B-7");

            string batches = await Call("SubmitBillStockOutAutoAssignBatch", new { DbName = "ZT001", BillNumberID = "N01" });
            // JosnModel is itself JSON text nested inside the request, and the defaults answer is
            // only checked for a State field.
            string defaults = await Call("SubmitUserBaseDefaultSave", new { DbName = "ZT001", JosnModel = "{\"DbName\":\"ZT001\"}" });

            // Every command is answered with BatchNo B-7, which comes back as the first element of
            // a JSON array.
            Assert.Equal("GetStockReport_SubmitBillStockOutAutoAssignBatch", server.Commands[0].Text);
            Assert.Equal("N01", server.Commands[0].Parameters["@BillNumberID"]);
            Assert.Equal("B-7", (string)JArray.Parse(batches)[0]["BatchNo"]);
            Assert.NotNull(JObject.Parse(defaults)["State"]);
        }
    }
}

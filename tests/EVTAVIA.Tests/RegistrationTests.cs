using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using LicenceServer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Tests.Support;
using Xunit;

namespace EVTAVIA.Tests
{
    /// <summary>
    /// Device registration against the refusing licence stand-in at the configured address (Web.config
    /// wltzcurl1), the area lists, and the SaaS API's login.
    /// </summary>
    public class RegistrationTests : MobileServiceTestBase
    {
        private readonly RefusingLicenceServer licence;
        private readonly int before;

        public RegistrationTests(RecordingSiteFixture site)
            : base(site)
        {
            licence = site.Licence;
            // The licence server is shared through the fixture. Its earlier requests are counted
            // here so that Asked skips them.
            before = licence.Requests.Count;
        }

        /// <summary>What this test asked the licence stand-in.</summary>
        private List<NameValueCollection> Asked
        {
            get { return licence.Requests.Skip(before).ToList(); }
        }

        private async Task<string> Send(HttpMethod method, string url, string cookies, HttpContent content = null)
        {
            var request = new HttpRequestMessage(method, url) { Content = content };
            // Cookies are set by hand on each request: the login's forms cookie, plus admin where
            // a test adds it.
            request.Headers.Add("Cookie", cookies);
            HttpResponseMessage response = await client.SendAsync(request);
            string body = await response.Content.ReadAsStringAsync();
            // On failure the URL and body are shown, so a server error page is visible in the test
            // output.
            Assert.True(response.IsSuccessStatusCode, url + ": " + body);
            return body;
        }

        [Fact]
        public async Task RegistrationListAsksTheLicenceServerForTheTokensDevicesAndShowsThePageWithoutThem()
        {
            string cookies = await LoginCookie("ROOT01") + "; admin=ADM1";
            var users = new DataTable();
            users.Columns.Add("Token");
            users.Columns.Add("wlttype");
            users.Rows.Add("TOKEN-9", "2");
            // Only the user-list procedure gets the row. Its Token is what the site then asks the
            // licence server about.
            server.Results = sql => sql == "BaseController_GetUserList" ? users : null;

            string page = await Send(HttpMethod.Get, "Register/GetRegisteList?pagesize=20&page=0", cookies);

            Assert.Contains("<h1>注册列表</h1>", page);
            // The admin cookie's value reaches the procedure as @admin.
            Assert.Equal("ADM1", server.Commands.Single().Parameters["@admin"]);
            NameValueCollection asked = Asked.Single();
            Assert.Equal(new[] { "GetregistgerData", "TOKEN-9" }, new[] { asked["method"], asked["token"] });
        }

        [Fact]
        public async Task UnbindingIsRefusedByTheLicenceServerAndOnlyMarkedLocally()
        {
            string cookies = await LoginCookie("ROOT01") + "; admin=ADM1";
            server.Results = sql => Rows("Result", "1");

            JObject single = JObject.Parse(await Send(HttpMethod.Post, "Register/SaveUnbound", cookies,
                new FormUrlEncodedContent(new Dictionary<string, string> { { "BillNumberId", "B7" }, { "GDeviceId", "IMEI-1" }, { "LoginName", "张三" } })));
            JObject all = JObject.Parse(await Send(HttpMethod.Post, "Register/SaveUnboundAllList", cookies,
                new FormUrlEncodedContent(new Dictionary<string, string> { { "BillNumberId", "B7" } })));

            // The licence server refuses, so ResCode 3 carries its refusal text. The device is
            // still marked unbound locally for user 7, the id the login answered.
            Assert.Equal(3, (int)single["ResCode"]);
            Assert.Equal(RefusingLicenceServer.Refusal, (string)single["message"]);
            TdsRecorder.Command marked = server.Commands.Single(c => c.Text.StartsWith("UserService_"));
            Assert.Equal(new[] { "UserService_SaveUnboundDevice", "IMEI-1", "7" }, new[] { marked.Text, marked.Parameters["@deviceId"], marked.Parameters["@userId"] });
            // Two licence requests go out: devicestate for the single unbinding, then 1010 for the
            // whole list.
            Assert.Equal(new[] { "devicestate", "1010" }, Asked.Select(r => r["method"]));
            Assert.Equal("IMEI-1", Asked[0]["IMEI"]);
            Assert.Equal(RefusingLicenceServer.Refusal, (string)all["ResultDataValue"]);
            Assert.Equal(0, (int)all["ResultDataValue1"]);
        }

        [Fact]
        public async Task ProvincesAndCitiesComeFromTheShippedAreaFile()
        {
            string cookies = await LoginCookie("ROOT01");

            JArray provinces = JArray.Parse(await Send(HttpMethod.Get, "Register/GetProvincelist", cookies));
            JArray cities = JArray.Parse(await Send(HttpMethod.Get, "Register/GetCitylist?pid=" + Uri.EscapeDataString("浙江"), cookies));

            // The area file lists 34 provinces with 北京 first, and 浙江 has 杭州 as its only city.
            Assert.Equal(34, provinces.Count);
            Assert.Equal("北京", (string)provinces[0]["name"]);
            Assert.Equal("杭州", (string)cities.Single()["Text"]);
        }

        [Fact]
        public async Task SaasLoginOfAnAccountWithoutABoundPhoneAnswersErrorcode7AndABadBodyItsOwnError()
        {
            // The user lookup answers user 7, who has no bound phone, so the login stops at
            // errorcode_7 after one SQL command.
            AnswerLoginAs("7");

            JObject login = await SaasLogin(SaasLoginData("ZT001"));
            // ReqData that is not JSON answers success false with its own message.
            JObject bad = await SaasLogin("not json");

            Assert.Equal("errorcode_7", (string)login["errcode"]);
            Assert.StartsWith("该账号未绑定手机号码重新登录", (string)login["errmsg"]);
            Assert.Equal("ROOT01", server.Commands.Single().Parameters["@UserCode"]);
            Assert.False((bool)bad["success"]);
            Assert.StartsWith("传入数据格式不为json!", (string)bad["message"]);
        }
    }
}

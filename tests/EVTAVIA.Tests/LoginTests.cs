using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EVTAVIA.Tests
{
    /// <summary>
    /// One site is shared across the class. Each test only sends HTTP requests through the
    /// fixture's client, so tests keep no state between them.
    /// </summary>
    public class LoginTests : IClassFixture<SiteFixture>
    {
        private readonly HttpClient client;

        public LoginTests(SiteFixture site)
        {
            client = site.Client;
        }

        [Fact]
        public async Task LoginPageRendersWithTheLoginFrame()
        {
            string page = await client.GetStringAsync("Login/V_Login");

            Assert.Contains("服务器版本 V108", page);
            Assert.Contains("src=\"/Login/KvLoginFrm\"", page);
            // V_Login only embeds KvLoginFrm in a frame, so the login form itself has to be
            // checked on that second page.
            Assert.Contains("id=\"loginForm\"", await client.GetStringAsync("Login/KvLoginFrm"));
        }

        [Fact]
        public async Task GetLoginAnswersTheFailureJsonWhenNoAccountSetDatabaseIsReachable()
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "username", "ROOT01" }, { "ztcode", "001" }, { "password", "secret" }, { "server", "" },
                { "connectionkey", "" }, { "DBName", "ZT001" }, { "EditionName", "BS" }
            });
            HttpResponseMessage response = await client.PostAsync("Login/getLogin", form);

            // The action returns its JSON as a string, so the body is a JSON string literal. It is
            // parsed once to unwrap the string and again to read the object.
            JObject result = JObject.Parse(JToken.Parse(await response.Content.ReadAsStringAsync()).Value<string>());
            Assert.False(result.Value<bool>("isSuccess"));
            Assert.Equal(0, result.Value<int>("code"));
            Assert.StartsWith("连接账套数据库失败", result.Value<string>("message"));
            IEnumerable<string> cookies;
            // A failed login must set no forms cookie, which is any cookie whose name starts with
            // a dot.
            Assert.False(response.Headers.TryGetValues("Set-Cookie", out cookies) && cookies.Any(c => c.StartsWith(".")));
        }

        [Fact]
        public async Task CancellationSignsOutToTheLoginFrameAndTheVersionIsTheSitesOwn()
        {
            HttpResponseMessage response = await client.GetAsync("Login/Cancellation");

            // The client follows the redirect, so the final request URI shows where sign-out
            // lands.
            Assert.EndsWith("/Login/KvLoginFrm", response.RequestMessage.RequestUri.AbsolutePath);
            Assert.Equal("V108", await client.GetStringAsync("Login/GetAppVersion"));
        }

        [Fact]
        public async Task LoginValidationIsRefusedWhenTheSiteVersionIsNotTheCloudVersion()
        {
            // Even an empty body gets the version refusal. The expected text depends on the site's
            // version differing from the cloud version.
            HttpResponseMessage response = await client.PostAsync("Login/GetLoginValidate", new StringContent(""));
            string body = await response.Content.ReadAsStringAsync();

            Assert.Contains("系统版本和电子销售版本不匹配", body);
        }
    }
}

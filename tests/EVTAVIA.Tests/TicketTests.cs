using System.Security.Principal;
using System.Web;
using System.Web.Routing;
using System.Web.Security;
using EVTAVIA.Controllers;
using Xunit;

namespace EVTAVIA.Tests
{
    public class TicketTests
    {
        /// <summary>
        /// Exposes the protected Initialize so the test can run the controller's request setup
        /// directly.
        /// </summary>
        private class SignedInController : BaseController
        {
            public void Start(RequestContext context)
            {
                Initialize(context);
            }
        }

        /// <summary>
        /// Only User is overridden; any other HttpContextBase member throws NotImplementedException
        /// if called.
        /// </summary>
        private class SignedInContext : HttpContextBase
        {
            public override IPrincipal User { get; set; }
        }

        [Fact]
        public void BaseControllerReadsTheUserFromATicketInTheFormatThatWebLoginWrites()
        {
            // WebLogin.FormsAuthen: 32 hex digits, then name,edition,connectionKey,db,ztcode,pwd,systype,group,sync, and the id as UserData.
            string name = System.Guid.NewGuid().ToString("N") + "ROOTUSER,BS,admin,ZT001,001,pw,2,G1,1,";
            var identity = new FormsIdentity(new FormsAuthenticationTicket(2, name, System.DateTime.Now, System.DateTime.Now.AddHours(1), false, "7"));
            var controller = new SignedInController();
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(System.IO.TextWriter.Null));

            controller.Start(new RequestContext(new SignedInContext { User = new GenericPrincipal(identity, new string[0]) }, new RouteData()));

            // LoginId comes from the ticket's UserData, not from the name.
            Assert.Equal("7", controller.LoginId);
            Assert.Equal("ROOTUSER", controller.LoginName);
            Assert.Equal("BS", controller.EditionName);
            // connectionKey and db are joined with "##".
            Assert.Equal("admin##ZT001", controller.ConnectionKeyJoinDB);
            Assert.Equal("001", controller.ZTCode);
            Assert.Equal("pw", controller.PassWord);
            Assert.Equal("2", controller.SysType);
            Assert.Equal("G1", controller.LimitGroupID);
            Assert.Equal("1", controller.LimitAutoSync);
            // TypeUseruuID is the 32-digit prefix of the name.
            Assert.Equal(32, controller.TypeUseruuID.Length);
            Assert.Equal("ZT001", DBUtility.DbRoute.DBName);
        }
    }
}

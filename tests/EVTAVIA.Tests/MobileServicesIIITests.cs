using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Tests.Support;
using Xunit;

namespace EVTAVIA.Tests
{
    /// <summary>
    /// Pieces 13 to 16 of AndroidWebSevice: manufacturing, day-sale and balance reports, delivery and dispatch
    /// through the strategy classes, workflow, store delivery, agreements, login info and account sets.
    /// </summary>
    public class MobileServicesIIITests : MobileServiceTestBase
    {
        public MobileServicesIIITests(RecordingSiteFixture site)
            : base(site)
        {
        }

        [Fact]
        public async Task ManufacturingQueryReachesItsProcedureAndAFailureAnswersTheCommunicationError()
        {
            server.Results = sql => Rows("WorkShopName", "一车间");
            JArray shops = JArray.Parse(await Call("GetWorkShopList", new { DbName = "ZT001", LoginID = "U01" }));
            // A BelratorValue that is not JSON sends no SQL. It answers with Code and Msg both set
            // to the communication-error text, so Single below counts only the first call.
            JObject failed = JObject.Parse(await Post("GetWorkShopList", new { BelratorValue = "not json" }));

            TdsRecorder.Command sent = server.Commands.Single();
            Assert.Equal("ManufactureBillQueryBLL_GetWorkShopList", sent.Text);
            Assert.Equal("U01", sent.Parameters["@LoginID"]);
            Assert.Equal("一车间", (string)shops[0]["WorkShopName"]);
            Assert.Equal(new[] { "通讯错误", "通讯错误" }, new[] { (string)failed["Code"], (string)failed["Msg"] });
        }

        [Fact]
        public async Task DaySaleReportTakesOnlySelectTypesZeroAndFive()
        {
            // Only SelectType 0 and 5 are served. Type 3 gets an empty answer and sends nothing.
            Assert.Equal("", await Call("GetBTypeDaySaleSumReport", new { SelectType = "3", DbName = "ZT001" }));
            Assert.Empty(server.Commands);

            await Call("GetBTypeDaySaleSumReport", new { SelectType = "5", DbName = "ZT001" });

            TdsRecorder.Command sent = server.Commands.Single();
            Assert.Equal("GetDaySaleList_GetBTypeDaySaleSumReport", sent.Text);
            Assert.Equal("5", sent.Parameters["@SelectType"]);
        }

        [Fact]
        public async Task BalanceSheetAsksTheAccountSetAndTheServerTestPasses()
        {
            // TestServerIP needs no request fields and sends no SQL.
            Assert.Equal("Pass", await Post("TestServerIP", new { }));

            await Call("GetBalanceSheetReport", new { DbName = "ZT001" });

            Assert.Equal("BasePhoneInterface_GetBalanceSheetReport", server.Commands.Single().Text);
        }

        [Fact]
        public async Task DispatchRequestsRunThroughTheirStrategies()
        {
            var dispatch = new { DbName = "ZT001", EditionName = "BS", ConnectionKey = "k", CodeWord = "c", LoginID = "U01", JosnModel = "{}" };
            // With only DbName, the dispatch request is refused before any SQL is sent.
            Assert.Equal("", await Call("SubmitDispatchBill", new { DbName = "ZT001" }));
            Assert.Empty(server.Commands);

            await Call("SubmitDispatchBill", dispatch);
            await Call("GetSaleBillDispatchData", dispatch);
            await Call("GetDispatchBillList", dispatch);
            await Call("GetDispatchTeamUser", dispatch);
            await Call("GetMoneyBillStatus", dispatch);

            Assert.Equal(new[]
            {
                "SubmitBill_SubmitDispatchBill", "DeliveryBLL_GetSaleBillDispatchData", "GetBusinessInReport_GetDispatchBillList",
                "GetDispatchTeamUserBLL_GetDispatchTeamUser", "MoneyBill_GetMoneyBillStatus"
            }, server.Commands.Select(c => c.Text));
            // The request's LoginID reaches every one of the five procedures.
            Assert.All(server.Commands, c => Assert.Equal("U01", c.Parameters["@LoginID"]));
        }

        [Fact]
        public async Task StoreDeliveryGoodsNumberAgreementAndDayReportReachTheirProcedures()
        {
            // Every procedure gets the same one-row answer, so only the bill head's JSON is
            // checked.
            server.Results = sql => Rows("BillCode", "PS-1");
            var request = new { DbName = "ZT001", LoginID = "U01" };

            string head = await Call("GetStoreDeliveryOfBillHead", request);
            await Call("GetGoodsNumber", request);
            await Call("GetDistributionAgreementBillList", request);
            await Call("GetBusinessDayReport", request);
            await Call("GetMySubmitWorkflowBillList", request);

            Assert.Equal(new[]
            {
                "GetBusinessInReport_GetStoreDeliveryOfBillHead", "GetGoodsNumber_GetGoodsNumber", "AgreementBillList_GetDistributionAgreementBillList",
                "TodayData_GetBusinessDayReport", "Belrator_UserKaoQin_GetMySubmitWorkflowBillList"
            }, server.Commands.Select(c => c.Text));
            Assert.Equal("PS-1", (string)JArray.Parse(head)[0]["BillCode"]);
        }

        [Fact]
        public async Task LoginInfoRunsInTheAccountSetThatItsCodeNames()
        {
            var sets = new DataTable();
            foreach (string column in new[] { "ZTCode", "ZTname", "Type", "SetName", "ShowSetName", "SqlDbs", "VirtualName" })
            {
                sets.Columns.Add(column);
            }
            sets.Rows.Add("001", "总账套", "1", "S", "S", "ZT001", "wlt");
            // Only the account-set lookup gets the table. The login procedure then runs in the set
            // whose code matched.
            server.Results = sql => sql.Contains("RALMEVEL2_ZTinfo") ? sets : null;

            await Call("GetLoginInfo", new { ZTCode = "001", UserName = "ROOT01" });

            List<TdsRecorder.Command> sent = server.Commands;
            // The code is passed as a parameter, not written into the lookup's SQL text.
            Assert.Contains("where ZTCode=@ZTCode", sent[0].Text);
            Assert.Equal("001", sent[0].Parameters["@ZTCode"]);
            Assert.Equal("BasePhoneInterface_GetLoginInfo", sent[1].Text);
            Assert.Equal("ROOT01", sent[1].Parameters["@UserName"]);
        }

        [Fact]
        public async Task AutoLoginDisplayAgreementsAndPercentageReportReachTheirProcedures()
        {
            await Call("UserAutoLoginVerify", new { ZTCode = "001", DBName = "ZT001", LoginID = "U01" });
            await Call("GetBTypeValidDisplayAgreementCount", new { DbName = "ZT001" });
            await Call("GetDispatchPerformanceReport", new { DbName = "ZT001" });
            // This report is addressed by page, rows and branch_no rather than DbName.
            await Call("GetPercentageReport", new { page = "1", rows = "20", branch_no = "ZT001" });

            Assert.Equal(new[]
            {
                "TestZT_UserAutoLoginVerify", "CommodityDisplayPlan_GetBTypeValidDisplayAgreementCount",
                "GetDispatchTeamUserBLL_GetDispatchPerformanceReport", "com_rep_pro_worker_percentage"
            }, server.Commands.Select(c => c.Text));
        }
    }
}

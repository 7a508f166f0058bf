using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Tests.Support;
using Xunit;

namespace EVTAVIA.Tests
{
    /// <summary>
    /// Pieces 7, 8, 10 and 12 of AndroidWebSevice: account sets, notes, trips, photos, documents, bill files,
    /// server time, mini-program data, expense bills, red reversal, check-fill bills, brand reports and the
    /// report requests of 7.5–7.8.
    /// </summary>
    public class MobileServicesIITests : MobileServiceTestBase
    {
        public MobileServicesIITests(RecordingSiteFixture site)
            : base(site)
        {
        }

        [Fact]
        public async Task AccountSetListAnswersIosWithAnErrorAndOthersWithEveryAccountSet()
        {
            // CodeWord "fromiOS" answers the quoted "error" and sends no SQL.
            Assert.Equal("\"error\"", await Post("GetZTData", new { CodeWord = "fromiOS" }));
            Assert.Empty(server.Commands);

            var sets = new DataTable();
            foreach (string column in new[] { "ZTCode", "ZTname", "Type", "SetName", "ShowSetName", "SqlDbs", "VirtualName" })
            {
                sets.Columns.Add(column);
            }
            sets.Rows.Add("001", "总账套", "1", "S", "S", "ZT001", "wlt");
            server.Results = sql => sets;
            // %23%40%23 is the URL-encoded marker "#@#". With two markers in CarKey, every account
            // set is listed.
            string answer = await Post("GetZTData", new { CodeWord = "x" }, "?CarKey=a%23%40%23b%23%40%23c&IosZTCode=k");

            Assert.StartsWith("select ZTCode,ZTname,Type,SetName,ShowSetName,SqlDbs,VirtualName from RALMEVEL2_ZTinfo ", server.Commands.Single().Text);
            Assert.Equal("ZT001", (string)JArray.Parse(answer)[0]["SqlDbs"]);

            // One marker: the account set is looked up by the code after it.
            await Post("GetZTData", new { CodeWord = "x" }, "?CarKey=a%23%40%23001&IosZTCode=k%23%40%23001");
            Assert.Equal("001", server.Commands.Last().Parameters["@ZTCode"]);
        }

        [Fact]
        public async Task CustomerNoteWithStatusOneSubmitsTheBillFirst()
        {
            // Status 1 sends the bill for checking before the note is inserted.
            await Call("InsertBTypeNote", new { DbName = "ZT001", Status = 1, UserID = "U01", FormID = "F9" });

            List<TdsRecorder.Command> sent = server.Commands;
            Assert.Equal(new[] { "SubmitBill_sendcheck", "Belrator_BTypeNoteBLL_InsertBTypeNote" }, sent.Select(c => c.Text));
            Assert.Equal("F9", sent[0].Parameters["@FormID"]);
            // The note procedure receives a connection string whose catalog is the request's
            // DbName.
            Assert.Contains("Initial Catalog=ZT001", sent[1].Parameters["@ConnectionKey"]);
        }

        [Fact]
        public async Task BusinessTripDataComesFromTheAccountSet()
        {
            await Call("GetBusinessTripData", new { DbName = "ZT001", pageNum = "1" });

            Assert.Equal("GetDataQueryActual_GetBusinessTripDataObject", server.Commands.Single().Text);
        }

        [Fact]
        public async Task ServerTimeNeedsTheOperatorsLoginTicket()
        {
            // A forged token answers an empty string, and so does a valid ticket presented for
            // another user.
            Assert.Equal("", await Call("GetDateTime", new { Username = "ROOT01", Token = "forged" }));
            string ticket = await LoginTicket("ROOT01");
            Assert.Equal("", await Call("GetDateTime", new { Username = "OTHER", Token = ticket }));

            JObject time = JObject.Parse(await Call("GetDateTime", new { Username = "ROOT01", Token = ticket }));

            // The time is formatted to the second, and no SQL is sent to get it.
            Assert.Matches(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$", (string)time["ServerDateTim"]);
            Assert.Empty(server.Commands);
        }

        [Fact]
        public async Task PhotoReplyDocumentsAndBillFilesReachTheirQueriesWithATicket()
        {
            string ticket = await LoginTicket("ROOT01");

            await Call("SubmitPhotoReply", new { Username = "ROOT01", Token = ticket, DbName = "ZT001", UpImageID = "IMG1", ReplyContext = "好", ReplyUserID = "U02" });
            await Call("GetDocuments", new { Username = "ROOT01", Token = ticket, AccessType = "1" });
            await Call("GetGraspBillFileList", new { Username = "ROOT01", Token = ticket, DbName = "ZT001", ResModId = "42" });

            List<TdsRecorder.Command> sent = server.Commands;
            Assert.Equal(new[] { "Belrator_UpLoadImage_Reply_SubmitPhotoReply", "GetDocuments_GetDocument", "BasePhoneInterface_GetBillFileList" }, sent.Select(c => c.Text));
            // UpImageID and ReplyContext reach the procedure as @BillID and @Content.
            Assert.Equal("IMG1", sent[0].Parameters["@BillID"]);
            Assert.Equal("好", sent[0].Parameters["@Content"]);
            Assert.Equal("1", sent[1].Parameters["@AccessType"]);
            // ResModId "42" is sent zero-padded to five digits.
            Assert.Equal("00042", sent[2].Parameters["@ResModId"]);
        }

        [Fact]
        public async Task MiniProgramBaseDataPassesItsCompanyTable()
        {
            await Call("GetPtypeList", new { Table1 = new { CompanyNo = "C1", UserID = "U01" } });

            TdsRecorder.Command sent = server.Commands.Single();
            Assert.Equal("WeChatBaseBll_GetPtypeList", sent.Text);
            // Table1 is passed on as one JSON string parameter.
            Assert.Equal("C1", (string)JObject.Parse(sent.Parameters["@Table1"])["CompanyNo"]);
        }

        [Fact]
        public async Task ExpenseAuditAndRedReversalReachTheirProcedures()
        {
            await Call("SubmitAuditMoneyBill", new { DbName = "ZT001" });
            await Call("GraspBillRedAccount", new { DbName = "ZT001", BrbCode = "B1", BillNo = "0001" });

            List<TdsRecorder.Command> sent = server.Commands;
            Assert.Equal(new[] { "MoneyBill_SubmitAuditMoneyBill", "GraspBillRedAccount_GetGraspBillRedAccount" }, sent.Select(c => c.Text));
            // BrbCode and BillNo are joined, so "B1" + "0001" gives "B10001".
            Assert.Equal("B10001", sent[1].Parameters["@BillNo"]);
        }

        [Fact]
        public async Task BrandReportRefusesThePlaceholderGuid()
        {
            // The GUID field's sample text is refused with 100000000 and no SQL. A well-formed
            // GUID goes through.
            Assert.Equal("100000000", await Call("GetBTypeBrandYSTotal", new { GUID = "GUID格式唯一码" }));
            Assert.Empty(server.Commands);

            await Call("GetBTypeBrandYSTotal", new { GUID = "6F9619FF-8B86-D011-B42D-00C04FC964FF", DbName = "ZT001" });
            await Call("GetCheckFillBillList", new { DbName = "ZT001" });

            Assert.Equal(new[] { "GetBTypeBrandYSArApSumTotalClass_GetBTypeBrandYSBalance", "GetBusinessInReport_GetCheckFillBillList" }, server.Commands.Select(c => c.Text));
        }

        [Fact]
        public async Task AttendanceSignInVisitAndBillReportRequestsReachTheirProcedures()
        {
            var calls = new Dictionary<string, string>
            {
                { "GetAttendanceTeamList", "Belrator_UserKaoQin_GetAttendanceTeamList" },
                { "GetMoneyTypeList", "Belrator_UserKaoQin_GetMoneyTypeList" },
                { "GetUserSignLodeList", "Belrator_UserSignData_GetUserSignLodeList" },
                { "GetCustomerVisitReportByUser", "Belrator_EmBaiCusPlann_GetCustomerVisitReportByUser" },
                { "GetBillReportOfBillHead", "GetBusinessInReport_GetBillReportOfBillHead" }
            };
            server.Results = sql => Rows("Name", "一组");

            foreach (KeyValuePair<string, string> call in calls)
            {
                // Cleared on each pass, so Single sees only this method's command.
                server.Clear();
                string answer = await Call(call.Key, new { DbName = "ZT001", LoginID = "U01" });

                TdsRecorder.Command sent = server.Commands.Single();
                Assert.Equal(call.Value, sent.Text);
                Assert.Equal("U01", sent.Parameters["@LoginID"]);
                Assert.Equal("一组", (string)JArray.Parse(answer)[0]["Name"]);
            }
        }

        [Fact]
        public async Task LocationUploadAndPrintSuccessAnswerTheBusinessResult()
        {
            JObject located = JObject.Parse(await Call("SubmitUserLocationData", new { DbName = "ZT001" }));
            JObject printed = JObject.Parse(await Call("SubmitGraspBillPrintSuccess", new { DbName = "ZT001", JosnModel = "{\"DbName\":\"ZT001\"}" }));

            // Each of the two calls sends exactly one command.
            Assert.Equal(2, server.Commands.Count);
            Assert.NotNull(located["State"]);
            Assert.NotNull(printed["State"]);
        }
    }
}

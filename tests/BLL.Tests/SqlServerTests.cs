/*
 * Exercises BLL calls that reach SQL Server through SqlClient, with a TdsRecorder on local port
 * 14330 capturing each command's text, database and parameters and answering with the table its
 * Results function picks. xUnit builds a new instance per test, so each test starts its own
 * recorder, and Dispose stops it. One test stops the recorder early to make the server
 * unreachable. The first test instead checks how the connection string is read from configuration.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using BLL.Interface;
using RALMEVEL.HashObject;
using Tests.Support;
using Xunit;
using static Model.JsonClass;

namespace BLL.Tests
{
    /// <summary>
    /// The request shaping that 002 does before it calls the account-set database; the web.config-style
    /// ConnName in App.config points SqlClient at a TDS recorder.
    /// </summary>
    public class SqlServerTests : IDisposable
    {
        private readonly TdsRecorder server = new TdsRecorder(14330);

        public void Dispose()
        {
            server.Dispose();
        }

        [Fact]
        public void ConnNameAsTheConfigurationProgramWritesItOpensTheLoginDatabaseAndAPlainOneIsUsedAsItIs()
        {
            // PageAddVirtualDirectory.WriteInWebConfig's form, in a site whose web.config holds it.
            string connName = new DBUtility.DESEncrypt().Encrypt("Connection" + "10.0.0.5" + "Database" + "sa" + "UID" + "p;w", "Connection");
            string config = Path.GetTempFileName();
            File.WriteAllText(config, "<configuration><appSettings><add key=\"ConnName\" value=\"" + connName + "\" /></appSettings></configuration>");
            // ConfigurationManager reads the configuration file of its own AppDomain, so a second
            // domain with the temporary file as its configuration gives PubConstant a different
            // ConnName than App.config's.
            AppDomain site = AppDomain.CreateDomain("site", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                // The connection string read inside the site domain comes back through that
                // domain's data slot and names RALMEVELLogin_New as its catalog.
                site.DoCallBack(ReadConnectionString);
                var read = new SqlConnectionStringBuilder((string)site.GetData("ConnectionString"));
                Assert.Equal(new[] { "10.0.0.5", "sa", "p;w", "RALMEVELLogin_New" }, new[] { read.DataSource, read.UserID, read.Password, read.InitialCatalog });
            }
            finally
            {
                // The domain is unloaded and the temporary file deleted even when an assert above
                // fails.
                AppDomain.Unload(site);
                File.Delete(config);
            }
            // In the test's own domain, the ConnName from App.config is returned unchanged.
            Assert.Equal(ConfigurationManager.AppSettings["ConnName"], DBUtility.PubConstant.ConnectionString);
        }

        /// <summary>
        /// Static, so the delegate DoCallBack runs carries no test instance into the other domain.
        /// </summary>
        private static void ReadConnectionString()
        {
            AppDomain.CurrentDomain.SetData("ConnectionString", DBUtility.PubConstant.ConnectionString);
        }

        [Fact]
        public void PDACheckedAnswersTheErrorStateWhenTheAccountSetCannotBeReached()
        {
            // Stopping the recorder first leaves nothing listening on the port, so the account-set
            // connection fails.
            server.Dispose();

            HashObject reply = new NEWBelrator_VirtualData().PDAChecked(new PDACheckedModel { DbName = "ZT001", EditionName = "BS" }, "WLT");

            Assert.Equal(LogicState.错误, reply["State"]);
            Assert.Equal(PromptMessage.PDAIE, reply["Code"]);
        }

        [Fact]
        public void GetBusinessTripDataAsksForItsPageAndFormatsTheTimes()
        {
            var rows = new DataTable();
            rows.Columns.Add("DutyTime");
            rows.Columns.Add("ArriveDateTime");
            rows.Rows.Add("2024-03-05 08:07:09", "");
            server.Results = sql => rows;

            HashObjectList result = new GetBtypeSignDataBLL().GetBusinessTripData(new GetBusinessTripDataObject { pageNum = "3", DbName = "ZT001", EditionName = "BS" });

            TdsRecorder.Command sent = server.Commands.Single();
            Assert.Equal("GetDataQueryActual_GetBusinessTripDataObject", sent.Text);
            Assert.Equal("ZT001", sent.Database);
            // pageNum 3 with 50 rows a page asks for a start index of (3 − 1) × 50 = 100.
            Assert.Equal("50", sent.Parameters["@PageSize"]);
            Assert.Equal("100", sent.Parameters["@StartIndex"]);
            // Times lose their seconds, and an empty time stays empty.
            Assert.Equal("[{\"DutyTime\":\"2024-03-05 08:07\",\"ArriveDateTime\":\"\"}]", result.Single()["table"]);
        }

        [Fact]
        public void GetWorkerPercentageReportRunsTheCommissionProcedureAndMapsBothResultSets()
        {
            var employees = new DataTable();
            foreach (string column in new[] { "emp_code", "emp_name", "cost_total_money", "cost_total_percentage", "retail_total_money", "retail_total_percentage" })
            {
                employees.Columns.Add(column);
            }
            employees.Rows.Add("E01", "张三", "10", "1", "20", "2");
            server.Results = sql => employees;

            HashObject result = new BaseInterfaceBLL().GetWorkerPercentageReport(new GetPercentageReportInputDto
            {
                page = "1", rows = "20", emp_code = "E01", date_from = "2024-01-01", date_to = "2024-01-31", branch_no = "ZT001"
            });

            TdsRecorder.Command sent = server.Commands.Single();
            Assert.Equal("com_rep_pro_worker_percentage", sent.Text);
            Assert.Equal("E01", sent.Parameters["@emp_code"]);
            Assert.Equal("2024-01-31", sent.Parameters["@date_to"]);
            Assert.Equal("ZT001", sent.Parameters["@branch_no"]);
            Assert.Equal("1", result["State"]);
            WorkerPercentageReport row = ((GetWorkerPercentageReportOutputDto)result["Data"]).details.Single();
            // The row's money and percentage come from the retail columns, 20 and 2, not from the
            // cost columns.
            Assert.Equal(new[] { "E01", "张三", "20", "2" }, new[] { row.id, row.worker_name, row.xfl_money_total, row.xfl_percentage });
        }

        [Fact]
        public void GetAuditBillQtyFillsAMissingDateRangeWithTheCurrentYear()
        {
            var none = new DataTable();
            none.Columns.Add("Qty");
            server.Results = sql => none;

            HashObject result = new GetApproved().GetAuditBillQty(new GetAuditBillQty { DbName = "ZT001", EndDate = "2024-12-31" });

            TdsRecorder.Command sent = server.Commands.Single();
            Assert.Equal("BasePhoneInterface_GetAuditBillQty", sent.Text);
            // With no BeginDate, the current year followed by a fixed suffix is sent, while the
            // given EndDate passes unchanged.
            Assert.Equal(DateTime.Now.Year + "W32618", sent.Parameters["@BeginDate"]);
            Assert.Equal("2024-12-31", sent.Parameters["@EndDate"]);
            Assert.Equal("3664", result["State"]);
        }
    }
}

using System;
using System.Data;
using System.Linq;
using DBUtility;
using Tests.Support;
using WELRENIX;
using Xunit;

namespace WELRENIX.Tests
{
    /// <summary>
    /// The list of account sets (RALMEVEL2_ZTinfo) in the configuration database.
    /// </summary>
    public class SetIntercalateTests : IDisposable
    {
        private readonly TdsRecorder server = new TdsRecorder();
        private readonly SetIntercalate intercalate = new SetIntercalate();

        public SetIntercalateTests()
        {
            // SetIntercalate reads the account-set list through DbHelperSQLP.Conn, here pointed at
            // the MAS database.
            DbHelperSQLP.Conn = server.ConnectionString("MAS");
        }

        public void Dispose()
        {
            server.Dispose();
        }

        [Fact]
        public void AddZTinfoInsertsTheAccountSetWithQuotesDoubled()
        {
            Assert.True(intercalate.AddZTinfo("001", "O'Neil", "ADD", "BS", "标准版", "ZT001", "WLT"));

            Assert.Equal("insert into RALMEVEL2_ZTinfo (ZTCode,ZTname,Type,SetName,ShowSetName,SqlDbs,VirtualName) values('001','O''Neil','ADD','BS','标准版','ZT001','WLT');",
                server.Commands.Single().Text);
        }

        [Fact]
        public void GetAccountSetDataListsTheIisAccountSetsOrWhenAVirtualDirectoryIsGivenOnlyItsOwn()
        {
            var none = new DataTable();
            none.Columns.Add("ZTCode");
            // An empty result that still has a ZTCode column lets GetAccountSetData run without
            // rows.
            server.Results = sql => none;
            intercalate.GetAccountSetData("ADD", "", true, "MIX");
            intercalate.GetAccountSetData("ADD", "WLT", false, "");

            // The match is exact, so the doubled spaces the builder leaves between clauses are
            // part of the expectation. With no virtual directory, the IIS filter and the Sort
            // order apply. With one, only its VirtualName filter applies.
            Assert.Equal(new[]
            {
                "select * from RALMEVEL2_ZTinfo where Type='ADD'  and IsIIs in ('ADD','Both') order by Sort",
                "select * from RALMEVEL2_ZTinfo where Type='ADD'   and VirtualName='WLT'"
            }, server.Commands.Select(c => c.Text));
        }

        [Fact]
        public void AccountSetListAndItsDeleteWorkOnTheEditionRows()
        {
            var rows = new DataTable();
            rows.Columns.Add("edit_id");
            rows.Columns.Add("edit_name");
            rows.Rows.Add("3", "BS");
            // Only selects return the edition row. The delete returns nothing.
            server.Results = sql => sql.StartsWith("select") ? rows : null;

            Assert.Equal("BS", intercalate.GetAccountSetList("", "WLT", true, "true").Rows[0]["edit_name"]);
            Assert.True(intercalate.AccountSetModelDel("3", "WLT"));

            Assert.Equal(new[]
            {
                "select edit_id,edit_name,edit_dbsname,edit_secret,edit_deskey,edit_path,edit_apppath from edition order by edit_id",
                "delete from edition where edit_id=@id"
            }, server.Commands.Select(c => c.Text));
            // The edition id is passed as the @id parameter.
            Assert.Equal("3", server.Commands[1].Parameters["@id"]);
        }

        [Fact]
        public void VirtualDirectoryListAndDeleteReadTheSiteTableAndDropTheDirectorysAccountSets()
        {
            // The site table is read through connectionStringtext.
            DbHelperSQL.connectionStringtext = server.ConnectionString("nornenexWLT");

            // The same fourth argument becomes an order by when it is a bare column and a where
            // clause when it is a condition.
            DbHelperSQL.GetDataSet(DbHelperSQL.GetSelectSql("Tbl_WebsiteInformation", "", "(local)", "WebSiteIISDirectory"));
            DbHelperSQL.GetDataSet(DbHelperSQL.GetSelectSql("Tbl_WebsiteInformation", "", "(local)", "FileDescription='Server' and WebSiteIISDirectory='WLT'"));
            // The directory name is spliced into the delete with its quote doubled.
            intercalate.DeleteZTInfoInVirtualDirectory("W'LT");

            Assert.Equal(new[]
            {
                "select * from Tbl_WebsiteInformation order by WebSiteIISDirectory",
                "select * from Tbl_WebsiteInformation where FileDescription='Server' and WebSiteIISDirectory='WLT'",
                "delete from RALMEVEL2_ZTinfo where VirtualName ='W''LT'"
            }, server.Commands.Select(c => c.Text));
        }

        [Fact]
        public void OldDataBaseReadsTheAccountSetFromTheConfigurationDatabaseByShortQuery()
        {
            var rows = new DataTable();
            rows.Columns.Add("SqlDbs");
            rows.Rows.Add("ZT001");
            server.Results = sql => rows;

            Assert.Equal("ZT001", intercalate.OldDataBase("0'1"));
            // The lookup names the MAS database explicitly and doubles the quote in the code.
            Assert.Equal("select * from MAS..RALMEVEL2_ZTinfo where ZTCode='0''1'", server.Commands.Single().Text);
        }
    }
}

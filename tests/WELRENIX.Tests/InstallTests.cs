using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DBUtility;
using Tests.Support;
using WELRENIX;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WELRENIX.Tests
{
    /// <summary>
    /// Account-set install steps, checked on the SQL that reaches SqlClient.
    /// </summary>
    public class InstallTests : IDisposable
    {
        /// <summary>
        /// Every command reaches the recorder, so the assertions check the SQL text exactly as
        /// SqlClient sends it.
        /// </summary>
        private readonly TdsRecorder server = new TdsRecorder();
        private readonly Install install = new Install();

        public InstallTests()
        {
            DbHelperSQL.connectionString = server.ConnectionString("ZT001");
        }

        public void Dispose()
        {
            server.Dispose();
        }

        private List<string> Sent()
        {
            return server.Commands.Select(c => c.Text).ToList();
        }

        [Fact]
        public void CreateTableStructureCreatesTheVersionTableAndForEditionOneTheSettingsTable()
        {
            Assert.True(install.CreateTableStructure("1", "V108"));
            List<string> sent = Sent();
            // Edition "1" gets three statements: the version table, the SysConfig table and its
            // single seed row.
            Assert.Equal(3, sent.Count);
            Assert.Equal("Create Table VersionInfo_Test(V_Version nvarchar(50),V_EditionName nvarchar(50),V_UpdateDate datetime default(getdate()),V_ID int Identity (1,1) primary key NOT NULL)", sent[0]);
            Assert.StartsWith("Create Table SysConfig( C_ID int Identity (1,1) primary key NOT NULL,", sent[1]);
            Assert.Equal("Insert Into SysConfig(C_ServiceVersion,C_ClientVersion) Values(1,1)", sent[2]);

            // The recorder is cleared so the second call is counted on its own. Edition "2" sends
            // only the version table.
            server.Clear();
            Assert.True(install.CreateTableStructure("2", "V108"));
            Assert.Single(Sent());
        }

        [Fact]
        public void SchemaHelpersSendOneBatchWithoutAStrayGo()
        {
            install.AddIndex("Users", "UserCode", "IX_UserCode", "ZT001");
            install.SySAddColumn("Users", "Memo", "nvarchar(200)", "null", "ZT001", "ZT001");
            install.DeleteIndex("Users", "IX_UserCode", "ZT001");

            List<string> sent = Sent();
            Assert.Equal("if not EXISTS (select * from sysindexes where id=object_id('Users') and name='IX_UserCode') CREATE NONCLUSTERED INDEX [IX_UserCode] ON [Users] ([UserCode] ASC);", sent[0]);
            // Only the add-column batch ends with ";\r\n". The other two end without a terminator
            // or a GO line.
            Assert.Equal("if not exists(select name from ZT001..syscolumns where id=object_id('ZT001..Users') and name='Memo') Alter Table ZT001.dbo.Users Add Memo nvarchar(200) null;\r\n", sent[1]);
            Assert.Equal("if exists(select name from sysindexes where id=object_id('Users') and name='IX_UserCode') Drop Index IX_UserCode on Users", sent[2]);
        }

        [Fact]
        public void PresetDataSendsTheGuardedPermissionRowsInOneBatch()
        {
            Assert.True(install.PresetData("BS"));
            string batch = Assert.Single(Sent());
            Assert.Contains("if not exists (select * from HN_PermFunction where PermFunID=187)", batch);
            Assert.Contains("IF NOT EXISTS( SELECT  1 FROM    HN_Permission WHERE   NoCode = 'ZY_01_01' )", batch);
        }

        [Fact]
        public void AddSuperUserGivesTheCallersIdOnlyToTheCurrentUserRow()
        {
            string script = install.AddSuperUser("O'Hara");

            // Any existing ROOT01 rows are deleted before the inserts, so the script can be run
            // more than once.
            Assert.StartsWith("DELETE FROM Users where Id='ROOT01';DELETE FROM CurrentUser where Id='ROOT01';INSERT INTO Users (", script);
            // The caller's id goes only into CurrentUser, with its quote doubled.
            Assert.Contains("INSERT INTO CurrentUser (Id,UserCode,UserName,UserPassword,UserLevel,State) VALUES ('O''Hara','S','ROOTUSER'", script);
            // AddSuperUser only returns the script and never sends it.
            Assert.Empty(server.Commands);
        }

        [Fact]
        public void SetBelratorUserLimitRefillsTheTableWithEachValueInItsOwnColumn()
        {
            var model = new Initial_Belrator_UserLimitNewModel();
            // Each property is set to its own name, so every value can be matched back to its
            // column.
            foreach (var property in typeof(Initial_Belrator_UserLimitNewModel).GetProperties())
            {
                property.SetValue(model, property.Name);
            }
            // MaxUser carries a quote to check that it is doubled.
            model.MaxUser = "O'5";

            Assert.True(install.SetBelrator_UserLimit(new List<Initial_Belrator_UserLimitNewModel> { model, model }, "BS"));

            string batch = Assert.Single(Sent());
            Assert.StartsWith(" truncate table Belrator_UserLimit ; INSERT INTO Belrator_UserLimit", batch);
            Assert.Equal(2, Regex.Matches(batch, "INSERT INTO").Count);
            // The pattern takes the column list and value list of the first INSERT. Splitting on
            // commas works because no value here contains a comma.
            Match insert = Regex.Match(batch, @"\(([^()]*)\)\s*VALUES\s*\(([^;]*)\);");
            string[] columns = insert.Groups[1].Value.Split(',').Select(c => c.Trim()).ToArray();
            string[] values = insert.Groups[2].Value.Split(',').Select(v => v.Trim().Trim('\'')).ToArray();
            Assert.Equal(44, columns.Length);
            for (int i = 0; i < columns.Length; i++)
            {
                string expected = columns[i] == "MaxUser" ? "O''5" : columns[i];
                // Values are property names, which may differ from their column by an Html or Sql
                // fragment. Both sides drop those fragments before comparing.
                Assert.Equal(expected.Replace("Sql", ""), values[i].Replace("Html", "").Replace("Sql", ""));
            }
        }

        [Fact]
        public void UpdateTableFiledLengthAltersTheColumnOnlyWhereItExists()
        {
            string sql = install.UpdateTableFiledLength("Users", "UserName", "nvarchar(200)", "ZT001");

            Assert.Equal("if exists(select * from syscolumns where id=object_id('Users') and name='UserName') begin alter table Users alter column UserName nvarchar(200) end", sql);
            Assert.Equal(new[] { sql }, Sent());
        }

        [Fact]
        public void DatabaseConfigCreatesTheLoginDatabaseAndTestsItsConnection()
        {
            DbHelperSQL.connectionStringtextSqlNew = server.ConnectionString("RALMEVELLogin_New");

            Assert.True(install.CreateDB());
            // Both calls use connectionStringtextSqlNew. The database name goes in as @name, not
            // spliced into the text.
            Assert.True(install.TestConnection());

            TdsRecorder.Command create = server.Commands.First();
            Assert.StartsWith("IF DB_ID(@name) IS NULL", create.Text);
            Assert.Equal("RALMEVELLogin_New", create.Parameters["@name"]);

            // Once the server is gone, both calls report false instead of throwing.
            server.Dispose();
            Assert.False(install.TestConnection());
            Assert.False(install.CreateDB());
        }

        [Fact]
        public void UpdateUserLimitReplacesTheLastEntryOfTheSameEdition()
        {
            Func<string, string, Initial_Belrator_UserLimitNewModel> limit = (edition, max) => new Initial_Belrator_UserLimitNewModel { EditionName = edition, MaxUser = max };
            var list = new List<Initial_Belrator_UserLimitNewModel> { limit("A", "1"), limit("B", "2"), limit("A", "3") };

            List<Initial_Belrator_UserLimitNewModel> merged = install.UpdateUserLimit(list, new List<Initial_Belrator_UserLimitNewModel> { limit("A", "9"), limit("C", "7") });

            // A9 replaces the last "A" entry (A3) in place, A1 is kept, and the unmatched C7 is
            // appended.
            Assert.Equal(new[] { "A1", "B2", "A9", "C7" }, merged.Select(m => m.EditionName + m.MaxUser));
            // A null update list returns the same list instance. A null base list returns null.
            Assert.Same(list, install.UpdateUserLimit(list, null));
            Assert.Null(install.UpdateUserLimit(null, list));
        }
    }
}

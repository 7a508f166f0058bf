/*
 * Tests the InstallData helpers: account-set id creation, recursive directory copying, detection
 * of a listening TCP port, and database setup or backup against a TdsRecorder that logs each SQL
 * command it receives. Each test gets its own temporary folder, which the constructor creates and
 * Dispose deletes. Parallel runs are turned off because the database test writes static fields on
 * DbHelperSQL, DbHelperSQLP and PublicClass that every test shares.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using DBUtility;
using Tests.Support;
using Xunit;
using ZenraRo.Core.Helper;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenraRo.Core.Tests
{
    public class InstallDataTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh folder with a
        /// unique name.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "zenraro-" + Guid.NewGuid().ToString("N"));

        public InstallDataTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Deleting recursively also removes the nested files and folders the tests create.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TwoNewAccountSetIdsDiffer()
        {
            string first = InstallData.CreateAccountSetGUID();
            string second = InstallData.CreateAccountSetGUID();

            Assert.StartsWith("AccountSet", first);
            // Two calls in a row must still give different ids.
            Assert.NotEqual(first, second);
        }

        [Fact]
        public void CopyDirectoryCopiesTheTree()
        {
            string source = Path.Combine(folder, "source");
            Directory.CreateDirectory(Path.Combine(source, "bin", "x64"));
            File.WriteAllText(Path.Combine(source, "web.config"), "<configuration />");
            File.WriteAllText(Path.Combine(source, "bin", "x64", "a.dll"), "dll");
            string target = Path.Combine(folder, "target");
            Directory.CreateDirectory(target);

            Assert.True(InstallData.CopyDirectory(new DirectoryInfo(source), new DirectoryInfo(target), true));

            Assert.Equal("<configuration />", File.ReadAllText(Path.Combine(target, "web.config")));
            Assert.Equal("dll", File.ReadAllText(Path.Combine(target, "bin", "x64", "a.dll")));

            // A subfolder that cannot be made two levels down fails the whole copy.
            string blocked = Path.Combine(folder, "blocked");
            Directory.CreateDirectory(Path.Combine(blocked, "bin"));
            // A file named x64 sits where the copy needs the bin/x64 folder, so the copy cannot
            // create it and must return false instead of throwing.
            File.WriteAllText(Path.Combine(blocked, "bin", "x64"), "a file where the folder goes");
            Assert.False(InstallData.CopyDirectory(new DirectoryInfo(source), new DirectoryInfo(blocked), true));
        }

        [Fact]
        public void PortInUseSeesAListeningPort()
        {
            // Port 0 makes the operating system pick a free port, and the next line reads back the
            // port it chose.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            try
            {
                Assert.True(InstallData.PortInUse(port));
            }
            finally
            {
                listener.Stop();
            }
            // Once Stop runs, nothing listens on the port, so the same check must now give false.
            Assert.False(InstallData.PortInUse(port));
        }

        [Fact]
        public void CreateSqlDBAndDataRunsTheScriptOnAFirstInstallAndOtherwiseBacksUpTheVirtualDirectorysDatabases()
        {
            using (var server = new TdsRecorder())
            {
                // Keeps the value after "server=" in the first segment, so "server=A;database=x"
                // gives "A".
                string address = server.ConnectionString("x").Split(';')[0].Substring("server=".Length);
                var databases = new DataTable();
                databases.Columns.Add("SqlDbs");
                databases.Rows.Add("ZT001");
                // Only queries that name RALMEVEL2_ZTinfo get the one-row list naming ZT001; every
                // other command gets null.
                server.Results = sql => sql.Contains("RALMEVEL2_ZTinfo") ? databases : null;
                DbHelperSQL.connectionString = server.ConnectionString("master");
                DbHelperSQLP.Conn = server.ConnectionString("MAS");
                PublicClass.RunAddress = folder + Path.DirectorySeparatorChar;
                PublicClass.SqlServer = address;
                PublicClass.SqlUser = "sa";
                PublicClass.SqlPwd = "x";

                // No Conn.txt six folders above the program: a first install runs the setup script only.
                InstallData.CreateSqlDBAndData("WLT");

                // Single fails if more than one command was sent, so a first install runs exactly
                // one script.
                Assert.EndsWith("web.config", server.Commands.Single().Text);
                Assert.True(Directory.Exists(Path.Combine(folder, "DATA", "备份文件")));

                // Climbs six parent folders from the program path. That is where
                // CreateSqlDBAndData looks for Conn.txt, and an empty file there is enough to
                // switch it to backups.
                string connTxt = Path.Combine(Enumerable.Range(0, 6).Aggregate(IPHelper.GetCurrentPath(), (path, i) => FileHelper.GetParent(path)), "Conn.txt");
                File.WriteAllText(connTxt, "");
                // Clearing the log makes sent[0] the first command of the second call.
                server.Clear();
                try
                {
                    InstallData.CreateSqlDBAndData("WLT");
                }
                finally
                {
                    // The finally block removes the file even when the call fails, so later runs
                    // start as a first install again.
                    File.Delete(connTxt);
                }

                TdsRecorder.Command[] sent = server.Commands.ToArray();
                Assert.Equal("server=" + address + ";uid=sa;pwd=x", DbHelperSQL.connectionStringtextSqlNew);
                Assert.Equal("select SqlDbs from RALMEVEL2_ZTinfo where VirtualName=@VirtualName", sent[0].Text);
                Assert.Equal("WLT", sent[0].Parameters["@VirtualName"]);
                Assert.Equal("backup database @DbName to disk=@File with init", sent[1].Text);
                Assert.Equal("ZT001", sent[1].Parameters["@DbName"]);
                // The backup goes to DATA/备份文件 as the database name, an underscore, 14 digits and
                // .bak. Each dot matches either path separator.
                Assert.Matches(@"DATA.备份文件.ZT001_\d{14}\.bak$", sent[1].Parameters["@File"]);

                // A setup script that cannot reach its server fails the call.
                DbHelperSQL.connectionString = "server=127.0.0.1,1;database=master;uid=sa;pwd=x;Connect Timeout=1;Pooling=false";
                Assert.ThrowsAny<Exception>(() => InstallData.CreateSqlDBAndData("WLT"));
            }
        }
    }
}

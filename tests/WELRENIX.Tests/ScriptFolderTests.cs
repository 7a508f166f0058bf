/*
 * Tests `Install` against script files on disk, using a temp folder of its own for each test
 * instance that `Dispose` deletes with its contents. `CreateSqlProcedure` is checked both against
 * a recording server, to see what text is sent, and against an unreachable address, to see it
 * report failure. `UpgradeTableStructure` reads scripts from "UpgradeSql/1.8" under the app's base
 * directory, so that test creates and removes that folder itself. `DeleteDir` is checked on a tree
 * holding a read-only file.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using DBUtility;
using Tests.Support;
using WELRENIX;
using Xunit;

namespace WELRENIX.Tests
{
    /// <summary>
    /// Stored-procedure scripts read from the install folders.
    /// </summary>
    public class ScriptFolderTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "welrenix-" + Guid.NewGuid().ToString("N"));
        private readonly Install install = new Install();

        public ScriptFolderTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        private FileSystemInfo Script(string name, string text)
        {
            string path = Path.Combine(folder, name);
            // Writes the script in GB2312 so that `Install` has to decode it with that encoding to
            // send the Chinese text intact.
            File.WriteAllText(path, text, Encoding.GetEncoding("GB2312"));
            return new FileInfo(path);
        }

        [Fact]
        public void CreateSqlProcedureRunsEachScriptDecodedAsGb2312AndSkipsFourScriptsForTheTeacherEdition()
        {
            string teacher = RALMEVELProjectList.INSTALL_集团复杂版_老师版.ToString();
            FileSystemInfo[] scripts =
            {
                Script(teacher + "1.txt", "create procedure 查询账套20\r\n\r\nas select 1"),
                Script(teacher + "3.txt", "select 3"),
                Script(teacher + "13.txt", "select 13")
            };
            using (var server = new TdsRecorder())
            {
                // `connectionString` is a static field shared by all tests, so each test sets it
                // before calling `Install`.
                DbHelperSQL.connectionString = server.ConnectionString("ZT001");

                // With the teacher edition, only the script named 1 is sent. The scripts named 3
                // and 13 send no command.
                Assert.True(install.CreateSqlProcedure(scripts, scripts.Length, teacher, teacher));

                // The blank line is dropped, the name's suffix is replaced by the database name,
                // and each line ends in CRLF.
                Assert.Equal(new[] { "create procedure 查询账套ZT001\r\nas select 1\r\n" }, server.Commands.Select(c => c.Text));
            }
        }

        [Fact]
        public void CreateSqlProcedureReportsFailureWhenTheScriptsCannotRun()
        {
            // Port 1 with a one-second timeout and no pooling makes the connection fail quickly.
            DbHelperSQL.connectionString = "server=127.0.0.1,1;database=ZT001;uid=sa;pwd=x;Connect Timeout=1;Pooling=false";
            FileSystemInfo[] scripts = { Script("1.txt", "select 1"), Script("2.txt", "select 2") };

            Assert.False(install.CreateSqlProcedure(scripts, scripts.Length, "", "BS"));
        }

        [Fact]
        public void UpgradeTableStructureReportsFailureWhenAnUpgradeScriptCannotBeReadOrRun()
        {
            // A script that is listed but cannot be read: a link to a file that is gone.
            string upgradeSql = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpgradeSql");
            string scripts = Path.Combine(upgradeSql, "1.8");
            Directory.CreateDirectory(scripts);
            // Uses `ln -s` to leave a link to a file that does not exist, so the upgrade lists the
            // script but cannot read it. This needs `ln` on the machine.
            System.Diagnostics.Process.Start("ln", "-s " + Path.Combine(folder, "gone.sql") + " " + Path.Combine(scripts, "1.sql")).WaitForExit();
            try
            {
                // Cleared before the upgrade runs.
                Install.VersionValidation = "";
                Assert.False(install.UpgradeTableStructure("BS"));

                // A readable script whose server cannot be reached.
                File.Delete(Path.Combine(scripts, "1.sql"));
                File.WriteAllText(Path.Combine(scripts, "1.sql"), "select 1");
                // Uses the same unreachable address, so the readable script fails to run.
                DbHelperSQL.connectionString = "server=127.0.0.1,1;database=ZT001;uid=sa;pwd=x;Connect Timeout=1;Pooling=false";
                Assert.False(install.UpgradeTableStructure("BS"));
            }
            finally
            {
                // Removes the folder under the base directory, which `Dispose` does not cover,
                // even when an assertion fails.
                Directory.Delete(upgradeSql, true);
            }
        }

        [Fact]
        public void DeleteDirRemovesTheTreeWithReadOnlyFilesAndFailsOnAMissingFolder()
        {
            string tree = Path.Combine(folder, "UpdateEditionName");
            Directory.CreateDirectory(Path.Combine(tree, "sub"));
            File.WriteAllText(Path.Combine(tree, "sub", "a.sql"), "x");
            // A read-only file inside the tree must not stop the delete.
            File.SetAttributes(Path.Combine(tree, "sub", "a.sql"), FileAttributes.ReadOnly);

            Assert.True(install.DeleteDir(tree));
            Assert.False(Directory.Exists(tree));
            // Deleting a folder that no longer exists answers false.
            Assert.False(install.DeleteDir(tree));
        }
    }
}

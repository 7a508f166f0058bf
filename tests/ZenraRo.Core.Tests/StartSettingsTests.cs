using System;
using System.IO;
using Xunit;
using ZenraRo.Core.Helper;

namespace ZenraRo.Core.Tests
{
    /// <summary>
    /// What the configuration program reads at its start: the settings file beside the program and the server INI file.
    /// </summary>
    public class StartSettingsTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temporary folder, so tests never read files left behind
        /// by another test.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "zenraro-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// RunAddress is static and is overwritten in the constructor, so the earlier value is kept
        /// here and restored in Dispose.
        /// </summary>
        private readonly string runAddress = PublicClass.RunAddress;

        public StartSettingsTests()
        {
            // IniHelper works on files under IniFiles in the run folder, so that subfolder has to
            // exist before any INI test writes to it.
            Directory.CreateDirectory(Path.Combine(folder, "IniFiles"));
            PublicClass.RunAddress = folder;
        }

        public void Dispose()
        {
            PublicClass.RunAddress = runAddress;
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SettingsFileGivesTheWebServerAndFirstRunFlag()
        {
            File.WriteAllText(Path.Combine(folder, "ServerSetting.xml"), "<Settings><WebSiteServer>WlttyServer</WebSiteServer><IsOK>true</IsOK></Settings>");

            PublicClass.InitWebUpdateNewFileContent();
            // The argument is the WebSiteServer value from the file, here "WlttyServer".
            PublicClass.InitCertificadeMangeContent(PublicClass.XmlRead(PublicClass.ConfigFiles.IstrWebSiteServer));

            Assert.Equal(folder, PublicClass.Path);
            Assert.Equal(ConstValue.IStrTrue, PublicClass.XmlRead(ConstValue.IStrIsOK));
            // An element that is missing from the file reads as an empty string, not as null.
            Assert.Equal("", PublicClass.XmlRead("VirtualPath"));
        }

        [Fact]
        public void FirstStartWritesTheDefaultsAfterRecordingTheStartAndALaterStartKeepsThem()
        {
            // App.OnStartup's order: the start is recorded (which creates the file), then the defaults.
            PublicClass.AppDomainSaveCurrentInfo();
            PublicClass.InitWebUpdateNewFileContent();

            Assert.Equal(ConstValue.IStrTrue, PublicClass.XmlRead(ConstValue.IStrIsOK));
            Assert.Equal("IIS", PublicClass.XmlRead(PublicClass.ConfigFiles.IstrWebSiteServer));

            // The second start must not bring IsOK back to true, which shows that the defaults are
            // only written when the file is first created.
            PublicClass.XmlWrite(ConstValue.IStrIsOK, ConstValue.IStrFalse);
            PublicClass.AppDomainSaveCurrentInfo();
            PublicClass.InitWebUpdateNewFileContent();

            Assert.Equal(ConstValue.IStrFalse, PublicClass.XmlRead(ConstValue.IStrIsOK));
        }

        [Fact]
        public void SavedDatabaseSettingsAreWhatTheNextStartReadsAndDecrypts()
        {
            // The port is written first, so the test also checks that saving the database settings
            // leaves other keys in the section alone.
            IniHelper.WriteValue("ServerPort", "8090", "ServerConfig");

            // The apostrophe in the password checks that it survives encryption and the INI round
            // trip unchanged.
            IniHelper.SaveServerConfig("10.0.0.5", "sa", "p'w");

            // MainViewModel.GetServerConfig: the ServerConfig section, DES with the key "Soft".
            var des = new DBUtility.DESEncrypt();
            Assert.Equal("10.0.0.5", des.Decrypt(IniHelper.ReadValue("SQLServer", "ServerConfig"), "Soft"));
            Assert.Equal("sa", des.Decrypt(IniHelper.ReadValue("SQLUser", "ServerConfig"), "Soft"));
            Assert.Equal("p'w", des.Decrypt(IniHelper.ReadValue("SQLPassword", "ServerConfig"), "Soft"));
            Assert.Equal("8090", IniHelper.ReadValue("ServerPort", "ServerConfig"));
        }

        [Fact]
        public void IniValuesComeFromTheirOwnSection()
        {
            // The same key sits in an earlier section, next to a comment line, with spaces around
            // "=". "001" must keep its leading zeros.
            File.WriteAllText(Path.Combine(folder, "IniFiles", "ServerConfig.ini"), "[Other]\nServerPort=1\n[ServerConfig]\n; port of the web server\nServerPort = 8090\nCopyAlloc=001\n");

            Assert.Equal("8090", IniHelper.ReadValue("ServerPort", "ServerConfig"));
            Assert.Equal("001", IniHelper.ReadValue("CopyAlloc", "ServerConfig"));
            // A key that is absent from the section reads as null.
            Assert.Null(IniHelper.ReadValue("SQLServer", "ServerConfig"));
        }

        [Fact]
        public void PortChangeRewritesTheServerPortOfItsSectionOnly()
        {
            File.WriteAllText(Path.Combine(folder, "IniFiles", "ServerConfig.ini"), "[ServerConfig]\nServerPort=8090\nCopyAlloc=001\n[Other]\nServerPort=1\n");

            IniHelper.WriteValue("ServerPort", "9090", "ServerConfig");
            // Writing to a section that does not exist yet adds that section.
            IniHelper.WriteValue("ServerPort", "2", "New");

            Assert.Equal("9090", IniHelper.ReadValue("ServerPort", "ServerConfig"));
            Assert.Equal("001", IniHelper.ReadValue("CopyAlloc", "ServerConfig"));
            Assert.Equal("1", IniHelper.ReadValue("ServerPort", "Other"));
            Assert.Equal("2", IniHelper.ReadValue("ServerPort", "New"));
        }
    }
}

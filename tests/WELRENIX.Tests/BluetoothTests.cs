using System;
using System.Linq;
using DBUtility;
using Tests.Support;
using WELRENIX;
using Xunit;

namespace WELRENIX.Tests
{
    /// <summary>
    /// Bluetooth print field styles seeded per edition.
    /// </summary>
    public class BluetoothTests : IDisposable
    {
        private readonly TdsRecorder server = new TdsRecorder();

        /// <summary>
        /// DbHelperSQL keeps its connection strings in static fields, so each test points them at
        /// its own recorder. This depends on the assembly-wide DisableTestParallelization.
        /// </summary>
        public BluetoothTests()
        {
            DbHelperSQL.connectionString = server.ConnectionString("ZT001");
            DbHelperSQL.connectionStringtextSqlNew = server.ConnectionString("RALMEVELLogin_New");
        }

        public void Dispose()
        {
            server.Dispose();
        }

        [Fact]
        public void InitialBluetoothSeedsTheEditionsBillTypeBeforeTheFallback()
        {
            new Belrator_BluetoothPrintFieldStyle().Initial_Bluetooth("Renritix", "V108");

            string[] sent = server.Commands.Select(c => c.Text).ToArray();
            // The edition's own bill-type row must be the first command, ahead of the fallback
            // insert guarded by the ParentCode='9999' count.
            Assert.Contains("VALUES('9999' ,'9999013' ,'车辆预报联单'", sent[0]);
            Assert.Contains(sent, s => s.Contains("if((select count(*) from Belrator_BluetoothPrintBillType where ParentCode='9999' )=0)"));
            Assert.Equal(2, sent.Count(s => s.Contains("INSERT INTO Belrator_BluetoothPrintTeam")));
        }

        [Fact]
        public void OnlyTheRenritixEditionNeedsTheExtraRows()
        {
            var style = new Belrator_BluetoothPrintFieldStyle();
            Assert.Equal(1, style.IsNeedAdd("Renritix"));
            // The edition match is case-sensitive, so a lower-case name gets 0.
            Assert.Equal(0, style.IsNeedAdd("renritix"));
        }
    }
}
